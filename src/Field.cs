/*
 * Battle field root holding the hero, partner, enemy area, boss and thirteen objects, reached
 * through a lazily cached singleton. Initialize prepares the hero and enemy area and subscribes to
 * Stage's begin_battle, which resets every character to idle; OnDestroy clears the cached instance
 * and unsubscribes. EnableStory sets the field up for story scenes with the boss shown and enemies
 * hidden. Show sets it up for battle, playing the ready-go cloud and the enemies' initial entry
 * only until Stage marks the start effect complete.
 */
using UnityEngine;
using UnityEngine.Assertions;
using DG.Tweening;
using Game;

public class Field : MonoBehaviour
{
    [SerializeField]
    private FieldBackground background;

    [SerializeField]
    private FieldHero hero;

    [SerializeField]
    private FieldPartner partner;
    
    [SerializeField]
    private EnemyArea enemyArea;

    [SerializeField]
    private FieldBoss boss;

    [SerializeField]
    private FieldThirteen thirteen;

    [SerializeField]
    private GameObject dropItems;

    [SerializeField]
    private ReadyGo readyGo;

    // - private variable

    private static Field instance;

    // - property

    public static Field Instance
    {
        get
        {
            // FindObjectOfType runs only while the cache is empty, so the scene is searched once
            // per live Field and again after OnDestroy clears it.
            if (instance == null)
            {
                instance = (Field)FindObjectOfType(typeof(Field));
            }

            return instance;
        }
    }

    // - MonoBehaviour Functions

    void OnDestroy()
    {
        // Cleared so the next Instance access searches the scene instead of returning the
        // destroyed object.
        instance = null;
        // Stage outlives this object, so its listener comes off with it.
        Stage.Instance.RemoveListener("begin_battle", OnBeginBattle);
    }

    // - public 

    public void Initialize()
    {
        hero.Initialize();
        enemyArea.Initialize();

        Stage.Instance.AddListener("begin_battle", OnBeginBattle);
    }

    public void OnBeginBattle(Generic.Events.IEvent e)
    {
        hero.UpdateCharge(false);
        hero.PlayIdle();

        partner.PlayIdle();
        boss.PlayIdle();
        thirteen.PlayIdle();
    }

    public void SetBossImage()
    {
        boss.SetImage();
    }

    public void EnableStory()
    {
        // The thirteen object shows only when Stage.Instance.IsEndress() is true.
        thirteen.gameObject.SetActive(Stage.Instance.IsEndress());

        background.SetImage();
        // The boss animator is stopped and its scale reset before the image is set, so story
        // scenes start from a still boss.
        boss.Stop();
        boss.gameObject.SetActive(true);
        boss.SetImage();
        enemyArea.gameObject.SetActive(false);

        gameObject.SetActive(true);
    }

    public void Show()
    {
        enemyArea.gameObject.SetActive(true);
        gameObject.SetActive(true);

        // Once the start effect has finished, returning to the field skips the cloud and the
        // enemies' initial entry.
        if (Stage.Instance.StartEffectComplete)
        {
            readyGo.Hide();
        }
        else
        {
            readyGo.ShowCloud();
            enemyArea.InitialEntry();
        }

        hero.UpdateCharge(false);

        thirteen.gameObject.SetActive(Stage.Instance.IsEndress());
        boss.PlayIdle();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void AddDropItem(GameObject value)
    {
        value.transform.SetParent(dropItems.transform);
    }

    public FieldHero GetHero()
    {
        return hero;
    }
}
