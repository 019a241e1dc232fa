/*
 * Boss on the field. The bust-up image follows Boss.Instance.BossId, and each Play method jumps
 * the animator to a named state.
 */
using UnityEngine;

public class FieldBoss : MonoBehaviour
{
    [SerializeField]
    private BossBustup bossBustup;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private SpriteRenderer image;

    public void SetImage()
    {
        bossBustup.SetImage(Boss.Instance.BossId);
    }

    public void Stop()
    {
        // Plays the Empty state and resets the sprite's scale to one, so a scale left by an
        // earlier state does not persist.
        animator.Play("Empty");
        image.transform.localScale = Vector3.one;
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
