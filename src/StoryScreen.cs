/*
 * Plays story sequences driven by Story's events. Showing the screen puts the field characters
 * into story idle, initializes Story and fades in, after which StartStory sets the opening music
 * and bust-up and plays the first row. Throttled clicks request further rows, each applied in
 * OnPlayData; play_complete fades out, and ChangeNextScreen picks what comes next.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Generic.Events;
using Game.Data;

public class StoryScreen : BaseScreen {

	[SerializeField]
	TextInitializer textInitializer;

	[SerializeField]
	StoryInputArea inputArea;

	[SerializeField]
	StoryBalloon balloon;

	[SerializeField]
	BossBustup bossBustup;

	[SerializeField]
	FieldHero fieldHero;

	[SerializeField]
	FieldPartner partner;

	[SerializeField]
	FieldBoss boss;

	[SerializeField]
	FieldThirteen thirteen;

	float inputTime;

	public override void Initialize() {
		textInitializer.Initialize();
		Story.Instance.AddListener("start", OnStart);
		Story.Instance.AddListener("play_complete", OnPlayComplete);
		Story.Instance.AddListener("play_data", OnPlayData);
	}

	private void OnDestroy() {
		// Story outlives this object, so its listeners come off with it.
		Story.Instance.RemoveListener("start", OnStart);
		Story.Instance.RemoveListener("play_complete", OnPlayComplete);
		Story.Instance.RemoveListener("play_data", OnPlayData);
	}

	// ストーリーイベントスタート
	void OnStart(IEvent e) {
		Show();
	}

	public override void Show() {

		Field.Instance.EnableStory();
		fieldHero.HideChargeEffect();
		fieldHero.HideChargeMaxEffect();
		fieldHero.PlayStoryIdle();
		partner.PlayStoryIdle();
		boss.PlayStoryIdle();
		thirteen.PlayStoryIdle();

		gameObject.SetActive(true);

		Story.Instance.Initialize();

		Footer.Hide();

		var fadeEffect = HomeSceneScreenManager.Instance.GetEffect<OverlayFadeIn>();
		// StartStory waits for the fade-in tween, so input and the first row appear only after the
		// fade.
		fadeEffect.Play().OnComplete(() => { StartStory(); });
	}

	void StartStory() {

		inputArea.gameObject.SetActive(true);

		var data = Story.Instance.InitialData;
		if (data != null && data.bgm != null && data.bgm.Length > 0) {
			BGM.Play("Sound/BGM/" + data.bgm, true, true);
		}

		// A row image takes priority; without one, the bust-up uses the current boss id.
		if (data != null && data.imagePath != null && data.imagePath.Length > 0) {
			bossBustup.SetImage("Images/" + data.imagePath);
		}
		else {
			bossBustup.SetImage(Boss.Instance.BossId);
		}

		Story.Instance.PlayData();
	}

	public void OnClick() {

		// Clicks within 0.5 seconds of the last accepted one are ignored: after one accepted at
		// 10.0, a click at 10.3 is dropped because 10.5 > 10.3, and one at 10.6 plays.
		if (inputTime + 0.5f > Time.time) {
			return;
		}

		inputTime = Time.time;
		Story.Instance.PlayData();
	}

	void OnPlayData(IEvent e) {

		var data = Story.Instance.Current;

		if (data != null && data.imagePath != null && data.imagePath.Length > 0) {
			bossBustup.SetImage("Images/" + data.imagePath);
		}

		// The stop runs before the bgm check, so one row can stop the old track and start another.
		if (data.bgmStop) {
			BGM.StopCurrentBGM(true);
		}

		if (data.bgm != null && data.bgm.Length > 0) {
			BGM.Play("Sound/BGM/" + data.bgm, true, true);
		}

		if (data.se != null && data.se.Length > 0) {
			SE.Play("Sound/SE/" + data.se, true);		
		}

		// Rows with no words leave the balloon as it was.
		if (data.words != null && data.words.Length > 0) {
			balloon.Show(data);
		}

		// The balloon target also chooses the one character that plays its talk animation.
		StoryBalloonTarget target = (StoryBalloonTarget)data.balloonTarget;
		if (target == StoryBalloonTarget.Hero) {
			fieldHero.PlayStoryTalk();
		}
		else if (target == StoryBalloonTarget.Partner) {
			partner.PlayStoryTalk();
		}
		else if (target == StoryBalloonTarget.Boss) {
			boss.PlayStoryTalk();
		}
		else if (target == StoryBalloonTarget.Thirteen) {
			thirteen.PlayStoryTalk();
		}
	}

	void OnPlayComplete(IEvent e) {

		gameObject.SetActive(false);

		inputArea.gameObject.SetActive(false);

		balloon.Hide();

		var fadeEffect = HomeSceneScreenManager.Instance.GetEffect<OverlayFadeOut>();
		fadeEffect.Play().OnComplete(() => { ChangeNextScreen(); });
	}


	void ChangeNextScreen() {

		gameObject.SetActive(false);

		// An active stage goes straight back to the stage screen; otherwise a stage-start story id
		// of 0 means there is none, and any other id starts that story instead.
		if (User.Instance.Status == UserStatus.Stage) {
			HomeSceneScreenManager.Instance.GetScreen<StageScreen>().Show();
		}
		else {
			int startStageStory = Stage.Instance.GetStageStartStoryId();
			if (startStageStory == 0) {
				HomeSceneScreenManager.Instance.GetScreen<StageScreen>().Show();
			}
			else {
				Story.Instance.Start(startStageStory);
			}
		}
	}
}
