using DG.Tweening;
using Generic.Events;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// エフェクター
/// </summary>
public class Effector
{
	/// <summary>エフェクト </summary>
	private BaseEffect effect;

	/// <summary>完了時のコールバック </summary>
	private UnityEngine.Events.UnityAction onComplete;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="effect"></param>
	public Effector(BaseEffect effect)
	{
		this.effect = effect;
	}

	/// <summary>
	/// デストラクタ
	/// </summary>
	~Effector()
	{
	}

	/// <summary>
	/// 再生する
	/// </summary>
	public Effector Play()
	{
		this.effect.Begin();
		return this;
	}
	
	/// <summary>
	/// 停止する
	/// </summary>
	public void Stop()
	{
	}

	/// <summary>
	/// 再生する
	/// </summary>
	private void Begin()
	{
		this.effect.Begin();
	}

	/// <summary>
	/// 遅延するかを設定する
	/// 再生前でないと効かない
	/// </summary>
	/// <param name="delay"></param>
	/// <returns></returns>
	public Effector SetDelay(float delay)
	{
		// A delay of zero or less leaves the effect untouched.
		if(delay <= 0f)
		{
			return this;
		}
		
		// Only disables the component; the delay length is not stored.
		this.effect.enabled = false;
		return this;
	}

	/// <summary>
	/// 完了時のコールバックを設定する
	/// </summary>
	/// <param name="callback"></param>
	/// <returns></returns>
	public Effector OnComplete(UnityAction callback)
	{
		this.onComplete = callback;
		// Each call adds another listener to the effect.
		this.effect.AddListener("complete", new Generic.Events.EventListener(this.OnEffectComplete));
		return this;
	}

	/// <summary>
	/// エフェクト完了時
	/// </summary>
	/// <param name="e"></param>
	private void OnEffectComplete(Generic.Events.IEvent e)
	{
		this.effect.RemoveListener("complete", new Generic.Events.EventListener(this.OnEffectComplete));
		if(this.onComplete != null)
		{
			this.onComplete();
		}
		// Cleared so the callback runs at most once for each OnComplete call.
		this.onComplete = null;
	}
}
