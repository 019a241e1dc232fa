using UnityEngine;

/// <summary>
/// Boot of the Home scene: initializes the singletons, the screens and the field, then shows the
/// first screen. It also receives the scene's timer events and the app's pause and resume.
/// </summary>
public class HomeScene : MonoBehaviour
{
	/// <summary>
	/// Each singleton's Initialize reads those before it: Finisher needs User; Notice needs Setting
	/// and Fever; Stage needs User, Boss and MovieReward; the screens and the field need them all.
	/// </summary>
	void Start()
	{
		User.Instance.Initialize();
		Setting.Instance.Initialize();
		Tutorial.Instance.Initialize();
		Finisher.Instance.Initialize();
		Fever.Instance.Initialize();
		Cashier.Instance.Initialize();
		Record.Instance.Initialize();
		Boss.Instance.Initialize();
		Notice.Instance.Initialize();
		MovieReward.Instance.Initialize();
		Stage.Instance.Initialize();
		Purchaser.Instance.Initialize();

		Advertisement.Initialize();
		Advertisement.ShowBannaer();
		Scene.Initialize();

		HomeSceneScreenManager.Instance.Initialize();
		Field.Instance.Initialize();

		// A new game opens with the opening story (story 1); a start left on the result plays the
		// stage's complete story (Stage has moved on when there is none), and one left before the
		// stage's start story was read (in story status) plays that story, as
		// StoryScreen.ChangeNextScreen does.
		if (!User.Instance.IsOpeningComplete()) {
			Story.Instance.Start(1);
		} else if (Boss.Instance.IsDead()) {
			Story.Instance.Start(Stage.Instance.GetStageCompleteStoryId(), false);
		} else if (User.Instance.Status == UserStatus.Story && Stage.Instance.GetStageStartStoryId() != 0) {
			Story.Instance.Start(Stage.Instance.GetStageStartStoryId());
		} else {
			HomeSceneScreenManager.Instance.GetScreen<StageScreen>().Show();
		}
	}

	/// <summary>
	/// EnemyEntryTimer.onTimer: one enemy enters each tick.
	/// </summary>
	public void OnEnemyEntryTimer()
	{
		Stage.Instance.EntryEnemy(1);
	}

	/// <summary>
	/// DataSaveTimer.onTimer: saves what the battle changes without saving (money, items, charge,
	/// enemies).
	/// </summary>
	public void OnDataSaveTimer()
	{
		Cashier.Instance.Save();
		User.Instance.Save();
		Finisher.Instance.Save();
		Stage.Instance.Save();
	}

	/// <summary>
	/// Leaving the app saves the battle and shows an interstitial; on the return the ads follow up
	/// and the review and in-battle LINE share rewards are paid (each only when its own share or
	/// review was made).
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) {
			OnDataSaveTimer();
			InterstitialAdvertisement.Instance.ShowLeave();
		} else {
			InterstitialAdvertisement.Instance.OnActive();
			Review.Instance.ReceiveReward();
			Share.ReceiveShareReward();
		}
	}
}
