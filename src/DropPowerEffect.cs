/*
 * Sends a power particle toward the hero. The travel time scales with distance using a random
 * factor. The y move decides when the effect completes. The x move first swerves sideways by a
 * random offset, then heads to the hero. On completion the hero's charge is updated and the
 * complete event is raised.
 */
using System;
using DG.Tweening;
using UnityEngine;


/// <summary>
/// パワー溜まるエフェクト
/// </summary>
public class DropPowerEffect : BaseEffect
{
	/// <summary>power </summary>
	[SerializeField] 
	private ParticleSystem power;

	/// <summary>SEを再生するか </summary>
	private bool playSE;

	/// <summary>
	/// 再生する
	/// </summary>
	/// <param name="playSE"></param>
	public Effector Play(bool playSE)
	{
		this.playSE = playSE;
		var heroPosition = Field.Instance.GetHero().transform.position + Vector3.up * 50f;
		var distance = Vector3.Distance(heroPosition, this.transform.position);
		var randomTime = MathUtil.Random(10, 4) / 10f;
		// Time grows linearly with distance: with a factor of 1.0, a distance of 240 gives 0.5 s.
		var time = randomTime * (distance / 480f);
		this.power.Play();
		// yの移動終了で完了する
		this.transform.DOMoveY(heroPosition.y, time)
			.OnComplete(this.Complete);
		// 縦横のスピード調整をして収まりをよくしてる
		var timeRatio = 0.2f;
		var randomRange = MathUtil.Random(0, 100) - 50;
		// The sideways swerve takes the first 20 % of the time, and the remaining 80 % moves to
		// the hero's x.
		this.transform.DOMoveX(this.transform.position.x - randomRange, time * timeRatio)
			.OnComplete(() =>
			{
				this.transform.DOMoveX(heroPosition.x, time * (1f - timeRatio));
			});
		// Returns an Effector so callers can attach OnComplete. BaseEffect's Begin does nothing
		// here, and the complete event only comes from Complete.
		return base.Play();
	}
	
	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	override protected void Complete()
	{
		this.power.Stop();
		Tutorial.Instance.Begin(2);
		
		// The SE flag is stored by Play because the event runs long after Play returns.
		Field.Instance.GetHero().UpdateCharge(this.playSE);
		base.Complete();
	}
}
