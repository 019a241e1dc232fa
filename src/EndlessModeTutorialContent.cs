/*
 * Tutorial content that moves the boss level object into the tutorial screen and toggles a hand
 * cursor. Show records where the object started, so it must come before ShowBossLevel;
 * HideBossLevel and Clear put it back, and Clear leaves the cursor as it is.
 */
using UnityEngine;
using Game.Data;

public class EndlessModeTutorialContent : BaseTutorialContent {

	[SerializeField]
	Animator handCursor;

	[SerializeField]
	GameObject bossLevel;
	TutorialDisplayObject tutorialBossLevel;


	public override void Show() {
		base.Show();
		tutorialBossLevel = new TutorialDisplayObject(bossLevel.transform);
	}

	public void ShowHandCursor() {
		handCursor.gameObject.SetActive(true);
	}

	public void HideHandCursor() {
		handCursor.gameObject.SetActive(false);
	}

	public void ShowBossLevel() {
		var screen = HomeSceneScreenManager.Instance.GetScreen<TutorialScreen>();
		bossLevel.transform.SetParent(screen.transform);
	}

	public void HideBossLevel() {
		tutorialBossLevel.ReturnParent();
	}

	public void Clear() {
		HideBossLevel();
	}
}
