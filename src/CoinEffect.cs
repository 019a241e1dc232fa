using DG.Tweening;
using UnityEngine;


/// <summary>
/// コインエフェクト
/// </summary>
public class CoinEffect : BaseEffect
{
	/// <summary>
	/// 再生
	/// </summary>
	public override void Begin()
	{
		this.gameObject.SetActive(true);
		this.Invoke("Complete", 0.6f);
	}

	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	override protected void Complete()
	{
		// Dispatches before deactivating, so listeners still see the object active.
		base.Complete();
		this.gameObject.SetActive(false);
	}
}
