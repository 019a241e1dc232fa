/*
 * One boss icon: SetBossId stores the id and loads the matching sprite, and a click passes that id
 * to CollectionItems.Instance.SelectBoss.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CollectionItemBossListItem : MonoBehaviour, IPointerClickHandler
{
    private const int DISABLED_COLOR = 0x808080;

    [SerializeField]
    private Image image;

    [SerializeField]
    private Image bossIcon;

    private int bossId;

    public void SetBossId(int value)
    {
        bossId = value;
        // The id is zero-padded to three digits, so id 7 loads Images/BossIcon/IconChara007 from
        // Resources.
        bossIcon.sprite = Resources.Load<Sprite>(string.Format("Images/BossIcon/IconChara{0:D3}", bossId));
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        CollectionItems.Instance.SelectBoss(bossId);
    }
}
