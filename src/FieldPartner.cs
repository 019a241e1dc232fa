/*
 * Partner sprite with a click bounce, a max-power flash and named animator states. PlayClick
 * ignores clicks while its bounce sequence plays. PlayMax blinks a silhouette twice and shows a
 * charge object that hides after two seconds.
 */
using UnityEngine;
using DG.Tweening;

public class FieldPartner : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer partner;

    [SerializeField]
    private SpriteRenderer silhouette;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private GameObject charge;

    private Sequence sequence;

    public void PlayClick()
    {
        // A click during the running 0.6-second up-and-down sequence is dropped, so bounces do not
        // stack.
        if (sequence != null && sequence.IsPlaying())
        {
            return; 
        }
        var duration = 0.3f;
        // The scale tween and the move sequence both call OnClickAnimationComplete, which eases
        // the Y scale back to 1 over 0.3 seconds.
        transform.DOScaleY(1.05f, duration).OnComplete(OnClickAnimationComplete);

        var y = transform.localPosition.y;

        sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalMoveY(y + 10, duration));
        sequence.Append(transform.DOLocalMoveY(y, duration));
        sequence.Play().OnComplete(OnClickAnimationComplete);
    }

    void OnClickAnimationComplete()
    {
        transform.DOScaleY(1.0f, 0.3f);
    }

    public void PlayMax()
    {
        silhouette.gameObject.SetActive(true);

        // The silhouette starts fully transparent, then fades in over 0.1 s and out over 0.4 s,
        // twice, for one second in total before it deactivates.
        silhouette.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        var sequence = DOTween.Sequence();
        sequence.Append(silhouette.DOFade(1.0f, 0.1f));
        sequence.Append(silhouette.DOFade(0.0f, 0.4f));
        sequence.Append(silhouette.DOFade(1.0f, 0.1f));
        sequence.Append(silhouette.DOFade(0.0f, 0.4f));

        sequence.Play().OnComplete(() =>
        {
            silhouette.gameObject.SetActive(false);
        });

        charge.SetActive(true);
        // Invoke finds the method by name, so renaming HideChargeEffect requires changing this
        // string as well.
        Invoke("HideChargeEffect", 2f);
    }

    void HideChargeEffect()
    {
        charge.SetActive(false);
    }

    public void SetNomalLayer()
    {
        partner.sortingLayerName = "FieldHero";
    }

    public void SetTutorialLayer()
    {
        partner.sortingLayerName = "UI";
    }

    public void PlayIdle()
    {
        animator.Play("Idle");
    }

    public void PlayStoryIdle()
    {
        animator.Play("StoryIdle");
    }

    public void PlayStoryTalk()
    {
        animator.Play("StoryTalk");
    }
}
