/*
 * Tutorial content for the finisher. Show records where the boss life gauge sits, puts the hero on
 * its tutorial layer and shows the hand cursor, whose three animations play on request.
 * ShowBossLifeGauge moves the gauge into the tutorial screen, and Clear puts it back and resets
 * the cursor, layer and charge.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Game.Data;

public class FinisherTutorialContent : BaseTutorialContent {

	[SerializeField]
	FieldHero fieldHero;

	[SerializeField]
	FinisherTutorialHandCursor handCursor;

	[SerializeField]
	BossLifeGauge bossLifeGauge;
	TutorialDisplayObject tutorialBossLifeGauge;


	public override void Show() {

		base.Show();

		tutorialBossLifeGauge = new TutorialDisplayObject(bossLifeGauge.transform);

		fieldHero.SetTutorialLayer();
		handCursor.gameObject.SetActive(true);
	}

	/// <summary>
	/// The two charge effects are swapped, so only one of them is left showing after either call.
	/// </summary>
	public void PlayChargeEffect() {
		fieldHero.ShowChargeEffect();
		fieldHero.HideChargeMaxEffect();
	}

	public void PlayChargeMaxEffect() {
		fieldHero.ShowChargeMaxEffect();
		fieldHero.HideChargeEffect();
	}

	public void PlayHandCursor1() {
		handCursor.PlayAnimation1();
	}

	public void PlayHandCursor2() {
		handCursor.PlayAnimation2();
	}

	public void PlayHandCursor3() {
		handCursor.PlayAnimation3();
	}

	public void ShowBossLifeGauge() {
		var screen = HomeSceneScreenManager.Instance.GetScreen<TutorialScreen>();
		bossLifeGauge.transform.SetParent(screen.transform);
	}

	public void HideBossLifeGauge() {
		tutorialBossLifeGauge.ReturnParent();
	}

	public void Clear() {

		HideBossLifeGauge();

		handCursor.gameObject.SetActive(false);
		fieldHero.SetNomalLayer();
		fieldHero.UpdateCharge(false);
	}
}
