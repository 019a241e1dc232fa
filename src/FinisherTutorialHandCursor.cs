/*
 * Plays one of three hand-cursor animations on request.
 */
using UnityEngine;

public class FinisherTutorialHandCursor : MonoBehaviour {

	[SerializeField] private Animator		animator;

	public void PlayAnimation1()
	{
		animator.Play ("Play1");
	}

	public void PlayAnimation2()
	{
		animator.Play ("Play2");
	}

	public void PlayAnimation3()
	{
		animator.Play ("Play3");
	}
}
