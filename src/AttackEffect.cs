/*
 * Handles a tap by playing a pooled attack effect at the tapped point. Play first drops repeat
 * taps that land near the last accepted press too soon after it, then drops taps whose world point
 * lies outside the playable area. Otherwise it moves the first idle AttackEffectSet from the
 * serialized pool to that point and starts it. The last accepted press position and time are
 * shared state that ClearPosition and Initialize reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;


/// <summary>
/// アタックエフェクトクラス
/// </summary>
public class AttackEffect : BaseEffect
{
	/// <summary>タップエフェクトを出す間隔 </summary>
	private const int SPAN = 50;

	/// <summary>アタックエフェクトセット </summary>
	[SerializeField]
	private List<AttackEffectSet> effectSet;

	/// <summary>時間 </summary>
	private DateTime time;
	
	/// <summary>ターゲットリスト </summary>
	private List<FieldEnemy> targets;

	/// <summary>開始位置 </summary>
	private Vector2 beforePosition;

	/// <summary>画面外のエフェクト座標 </summary>
	private static Vector3 outside = new Vector3(1000f, 1000f);

	/// <summary>範囲 </summary>
	private Rect area;

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		// Starting at the off-screen point keeps the first real press from being caught by the
		// 30-pixel repeat check.
		this.beforePosition = outside;
		// The accepted area spans x from -270 to 270 and y from -280 to 170 in world units.
		this.area = new Rect(-270f, -280f, 540f, 450f);
	}

	/// <summary>
	/// 位置をクリアする
	/// </summary>
	public void ClearPosition()
	{
		this.beforePosition = outside;
	}

	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="pressPosition"></param>
	public void Play(Vector2 pressPosition)
	{
		// A press is throttled only when both checks hold. For example, a press at (110,105) that
		// comes 20 ms after an accepted one at (100,100) is about 11 pixels away and under 50 ms,
		// so it is dropped.
		if(Vector2.Distance(this.beforePosition, pressPosition) < 30f)
		{
			if((DateTime.Now - this.time).TotalMilliseconds < SPAN)
			{
				return;
			}
		}

		var position = Camera.main.ScreenToWorldPoint(new Vector3(pressPosition.x, pressPosition.y));
		if(!this.area.Contains(position))
		{
			return;
		}

		// Only accepted presses update the time and position, so rejected taps never reset the
		// throttle window.
		this.time = System.DateTime.Now;
		this.beforePosition = pressPosition;

		// Rebuilding the vector drops the camera's z so the effect sits at z = 0.
		position = new Vector3(position.x, position.y);
		var set = this.effectSet.Where(i => !i.IsPlaying).FirstOrDefault();
		// When every set in the pool is still active, the tap is silently ignored.
		if(set == null)
		{
			return;
		}

		set.transform.localPosition = position;
		set.Play();
	}
}
