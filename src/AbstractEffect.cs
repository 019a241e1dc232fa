using DG.Tweening;
using Generic.Events;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// エフェクトの抽象クラス
/// </summary>
public abstract class AbstractEffect : Generic.Events.MonoBehaviourEventDispatcher, IEffect
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	protected AbstractEffect()
	{
	}

	/// <summary>
	/// 再生する
	/// </summary>
	/// <returns>エフェクター</returns>
	public abstract Effector Play();
}
