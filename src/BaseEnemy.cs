/*
 * Makes an enemy sprite jump on a loop. Jump plays the "Jump" clip and uses the value returned by
 * AnimatorUtil.Play as the delay before WaitJampAfter runs. WaitJampAfter then schedules Jump
 * again. Stop cancels every pending Invoke on this component, which ends the loop.
 */
using System;
using UnityEngine.UI;
using Game.Data;
using UnityEngine;

public class BaseEnemy : MonoBehaviour {

	[SerializeField] private	Animator				animator;
	[SerializeField] private	SpriteRenderer			spriteRender;

	public int SortingOrder { set { this.spriteRender.sortingOrder = value; } }

	public void Jump()
	{
		Invoke("WaitJampAfter", AnimatorUtil.Play(animator, "Jump"));
	}

	public void WaitJampAfter()
	{
		float delayTime = MathUtil.Random(10, 10) / 10f;
		Invoke("Jump", delayTime);
	}

	public void Stop()
	{
		CancelInvoke();
	}

	public void Show()
	{
		this.gameObject.SetActive(true);
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
