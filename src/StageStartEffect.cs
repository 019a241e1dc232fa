/*
 * Plays one of four start sounds at random with the ready-go animation, then completes 0.5 s after
 * the clip's returned duration.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class StageStartEffect : BaseEffect
{
	[SerializeField] private Animator				readyGo;

	public override void Begin()
	{
		List<string> AudioClipName = new List<string>();
		AudioClipName.Add("Sound/SE/Se008");
		AudioClipName.Add("Sound/SE/Se009");
		AudioClipName.Add("Sound/SE/Se010");
		AudioClipName.Add("Sound/SE/Se011");
		// Used as an index into the four clip names, so MathUtil.Random(0, Count) must return a
		// value below Count.
		int id = MathUtil.Random(0, AudioClipName.Count);

		SE.Play(AudioClipName[id]);

		float delay = AnimatorUtil.Play(readyGo, "Play");
		Invoke("Complete", delay + 0.5f);
	}
}
