/*
 * Wraps one finisher animation. Play activates the object and starts "Play", while Hit and
 * Complete forward to the owner's callbacks. The callbacks default to no-ops, so invoking them
 * before they are wired does nothing.
 */
using UnityEngine;

public class FinisherSeries : MonoBehaviour
{
	[SerializeField] private Animator animator;

	public System.Action OnComplete = () => {};
	public System.Action OnHit = () => {};

	public void Play()
	{
		gameObject.SetActive(true);

		animator.Play("Play");
	}

	public void Hit()
	{
		OnHit();
	}

	public void Complete()
	{
		gameObject.SetActive(false);

		OnComplete();
	}
}
