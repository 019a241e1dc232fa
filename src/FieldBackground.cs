/*
 * Field backdrop whose sprites and tint come from Stage paths loaded through Resources, with
 * toggles for the fever overlay, the header and a final-stage animator.
 */
using UnityEngine;

public class FieldBackground : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer image;

    [SerializeField]
    private SpriteRenderer head;

    [SerializeField]
    private SpriteRenderer headBackground;

    [SerializeField]
    private GameObject fever;

    [SerializeField]
    private Animator finalStage;

    /// <summary>
    /// Call after Stage holds the current stage, because every sprite path and the color are read
    /// from it at call time.
    /// </summary>
    public void SetImage()
    {
        image.sprite = Resources.Load<Sprite>(Stage.Instance.GetBackgroundImagePath());
        image.color = Stage.Instance.GetBackgroundColor();
        head.sprite = Resources.Load<Sprite>(Stage.Instance.GetHeaderImagePath());
        headBackground.sprite = Resources.Load<Sprite>(Stage.Instance.GetHeaderBackgroundImagePath());
    }

    public void ShowFever()
    {
        fever.SetActive(true);
    }

    public void HideFever()
    {
        fever.SetActive(false);
    }

    public void ShowHead()
    {
        head.gameObject.SetActive(true);
    }

    public void HideHead()
    {
        head.gameObject.SetActive(false);
    }

    public void ShowFinalStage()
    {
        int stageId = Stage.Instance.StageId;
        // Active only for stage id 24. Any other stage sets it inactive, so this call also clears
        // it left over from a previous stage.
        finalStage.gameObject.SetActive(stageId == 24);
    }

    public void HideFinalStage()
    {
        finalStage.gameObject.SetActive(false);
    }
}
