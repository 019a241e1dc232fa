/*
 * Starts an Animator state immediately and returns the length in seconds of layer 0's current
 * state.
 */
using UnityEngine;

public class AnimatorUtil {

  public static float Play(Animator animator, string stateName) {
    animator.Play(stateName);
    animator.Update(0);
    return animator.GetCurrentAnimatorStateInfo(0).length;
  }
}
