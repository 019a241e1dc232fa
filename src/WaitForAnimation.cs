/*
 * Used in a coroutine, this waits while the animator layer is still in the state it had at
 * construction and that state's normalized time is below 1. Waiting ends when the first pass of
 * that state finishes or when the layer moves to a different state.
 */
using UnityEngine;

/// <summary>
/// アニメーション終了待ち
/// </summary>
public class WaitForAnimation : CustomYieldInstruction
{
	private Animator _animator;
	private int _lastStateHash;
	private int _layerNo;

	public WaitForAnimation(Animator animator, int layerNo)
	{
		_layerNo = layerNo;
		_animator = animator;
		_lastStateHash = animator.GetCurrentAnimatorStateInfo(layerNo).fullPathHash;
	}

	public override bool keepWaiting
	{
		get
		{
			var stateInfo = _animator.GetCurrentAnimatorStateInfo(_layerNo);
			return stateInfo.fullPathHash == _lastStateHash && stateInfo.normalizedTime < 1;
		}
	}
}
