using DG.Tweening;
using UnityEngine;


/// <summary>
/// エフェクト基底クラス
/// </summary>
public class BaseEffect : AbstractEffect, IInitialize
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public BaseEffect()
	{
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public virtual void Initialize()
	{
	}

	/// <summary>
	/// 再生する
	/// </summary>
	/// <returns>エフェクター</returns>
	public sealed override Effector Play()
	{
		// Each call wraps this effect in a new Effector and starts it at once.
		var effector = new Effector(this);
		effector.Play();
		return effector;
	}
	
	/// <summary>
	/// 再生
	/// </summary>
	public virtual void Begin()
	{
	}

	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	virtual protected void Complete()
	{
		// The name "complete" must match the listener name used by Effector.
		this.DispatchEvent(new Generic.Events.Event("complete"));
	}
}
