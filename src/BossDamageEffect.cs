/*
 * Plays the boss hit reaction. Begin shakes the background, swaps the bust to its damage face and
 * punches it, then starts the damage number. After a fixed delay, Complete restores the face and
 * may open the movie reward screen. It then raises the complete event. Initialize must run before
 * Begin, because Begin's shake strength and the background position it resets to come from there.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// ボスに与えたダメージのエフェクト
/// </summary>
public class BossDamageEffect : BaseEffect
{
	/// <summary>ボスバストゥップ </summary>
	[SerializeField]
	private BossBustup bossBustup;

	/// <summary>ダメージ値表示エフェクト </summary>
	[SerializeField]
	private BossDamageValueEffect damageValueEffect;

	/// <summary>背景 </summary>
	[SerializeField]
	private GameObject background;

	/// <summary>振動強度</summary>
	private Vector3 shakeStrength;

	/// <summary>背景座標</summary>
	private Vector3 backgroundPosition;

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		this.shakeStrength = new Vector3(50f, 0f);
		// The background's resting position is captured once here and restored after every shake.
		this.backgroundPosition = this.background.transform.position;
	}
	
	/// <summary>
	/// 再生する
	/// </summary>
	public override void Begin()
	{
		SE.Play("Sound/SE/Se006", true);
		// The strength (50, 0) limits the shake to the x axis. Zero randomness and snapping keep
		// the 0.4 s shake regular and pixel-aligned.
		background.transform.DOShakePosition(0.4f, shakeStrength, 30, 0f, true)
			.OnComplete(() =>
			{
				background.transform.position = this.backgroundPosition;
				background.transform.localScale = Vector3.one;
			});

		this.bossBustup.SetDamageFace();
		SE.Play("Sound/SE/Se013", true);
		this.bossBustup.transform.DOPunchPosition(new Vector3(10f, 3f, 0f), 0.2f, 20, 1f, true)
			.OnComplete(() =>
			{
				this.bossBustup.transform.localPosition = Vector3.zero;
			});

		this.damageValueEffect.Play();

		// The 1.5 s delay outlasts both tweens, so the normal face returns only after the motion
		// has settled.
		this.Invoke("Complete", 1.5f);
	}

	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	override protected void Complete()
	{
		this.bossBustup.SetNomalFace();
		// The reward screen is opened before base.Complete, so it is already showing when
		// listeners receive the complete event.
		if(MovieReward.Instance.IsShowAfterBossDamage())
		{
			HomeSceneScreenManager.Instance.ShowScreen<MovieRewardScreen>();
		}
		base.Complete();
	}
}
