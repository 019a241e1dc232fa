using DG.Tweening;
using UnityEngine;


/// <summary>
/// アタックエフェクトセットクラス
/// </summary>
public class AttackEffectSet : BaseEffect
{
	/// <summary>レーザー </summary>
	[SerializeField]
	private LaserEffect laser;

	/// <summary>レーザールート </summary>
	[SerializeField]
	private LaserRootEffect laserRoot;

	/// <summary>コイン </summary>
	[SerializeField]
	private CoinEffect coin;

	/// <summary>再生中か </summary>
	public bool IsPlaying
	{
		get
		{
			// Active in the hierarchy counts as playing; Complete turns it off.
			return this.gameObject.activeInHierarchy;
		}
	}
	
	/// <summary>
	/// 再生
	/// </summary>
	public override void Begin()
	{
		// A Begin while the set is active is ignored.
		if(this.gameObject.activeInHierarchy)
		{
			return;
		}

		this.gameObject.SetActive(true);
		this.laser.Play();
		SE.Play("Sound/SE/Se003", true);		
		this.laserRoot.Play();
		// Complete is called by name after 0.6 s, so renaming it stops the set from finishing.
		this.Invoke("Complete", 0.6f);
	}

	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	protected override void Complete()
	{
		// Deactivated before dispatch, so listeners already see IsPlaying as false.
		this.gameObject.SetActive(false);
		base.Complete();
	}
}
