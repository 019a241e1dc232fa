/*
 * Plays a sound and the full-charge cut-in, then hides the cut-in once the duration returned by
 * AnimatorUtil.Play has passed.
 */
using UnityEngine;

public class FullChargeEffect : BaseEffect
{
	[SerializeField] private	Animator			cutinEffect;

	
	public override void Begin()
	{
		SE.Play("Sound/SE/Se020");

		this.cutinEffect.gameObject.SetActive(true);
		Invoke("FullChargeEffectComplete", AnimatorUtil.Play(this.cutinEffect, "PowerMax@Play"));
	}

	private void FullChargeEffectComplete()
	{
		this.cutinEffect.gameObject.SetActive(false);
	}
}
