/*
 * Field character that only switches its animator between the Idle, StoryIdle and StoryTalk
 * states.
 */
using UnityEngine;

public class FieldThirteen : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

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
