/*
 * Activates and plays the laser root animation, then after a fixed 0.4 s deactivates and
 * completes, regardless of clip length.
 */
using UnityEngine;

public class LaserRootEffect : BaseEffect
{
	[SerializeField] private Animator			animator;

	public override void Begin()
	{
		base.gameObject.SetActive(true);

		this.animator.Play("Play");

		Invoke("Complete", 0.4f);
	}

	protected override void Complete()
	{
		base.gameObject.SetActive(false);
		base.Complete();
	}
}
