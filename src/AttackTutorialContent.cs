/*
 * Tutorial content with two animators, swipe and drop, that are shown and hidden independently;
 * Show adds nothing to the base.
 */
using UnityEngine;
using Game.Data;

public class AttackTutorialContent : BaseTutorialContent {

	[SerializeField]
	Animator swipe;

	[SerializeField]
	Animator drop;

	public override void Show() {
		base.Show();
	}

	public void ShowSwipe() {
		swipe.gameObject.SetActive(true);
	}

	public void HideSwipe() {
		swipe.gameObject.SetActive(false);
	}

	public void ShowDrop() {
		drop.gameObject.SetActive(true);
	}

	public void HideDrop() {
		drop.gameObject.SetActive(false);
	}
}
