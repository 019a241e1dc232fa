using UnityEngine;
using DG.Tweening;


/// <summary>
/// ボス撃破エフェクト
/// </summary>
public class BossDieEffect : BaseEffect
{
	/// <summary>アニメーター </summary>
	[SerializeField]
	private Animator win;
	
	/// <summary>
	/// 再生する
	/// </summary>
	public override void Begin()
	{
		this.win.gameObject.SetActive(true);
		// Complete waits for the length returned by AnimatorUtil.Play for the win clip.
		this.Invoke("Complete", AnimatorUtil.Play(this.win, "Win@Play"));
	}

	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	override protected void Complete()
	{
		this.win.gameObject.SetActive(false);
		base.Complete();
	}
}
