/*
 * Drives the stage result screen. Show fills in the money, collection item and message, hides the
 * footer and field, and plays the stage-complete effect; when it ends, the BGM starts and the
 * result panel appears. Confirm swaps to the share layer, where sharing to Twitter or LINE can pay
 * a reward. Hide clears the screenshot and fades out, then either moves to the next stage or
 * starts a completion story.
 */
using Events = Generic.Events;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ResultScreen : BaseScreen, IInitialize {
	[SerializeField] OverlayFadeOut     fadeOut;
	[SerializeField] Image              back;
	[SerializeField] GameObject         result;
	[SerializeField] Text               rwardLabel;
	[SerializeField] Text               money;
	[SerializeField] Text               collectionItem;
	[SerializeField] ResultCharacter    resultCharacter;
	[SerializeField] Text               message;
	[SerializeField] GameObject         confirmLayer;
	[SerializeField] GameObject         shareLayer;
	[SerializeField] TextButton         twitterShareButton;
	[SerializeField] TextButton         lineShareButton;
	[SerializeField] TextButton         recommendGamesButton;
	[SerializeField] TextButton[]       textButtons;

	/// <summary>
	/// Set when a LINE share is launched. The resume handler checks it to grant the reward, and it
	/// blocks repeated launches meanwhile.
	/// </summary>
	bool clickLineButton;

	public ResultScreen() {
	}

	/// <summary>
	/// The LINE reward is claimed here, when the app resumes after OnClickLineButton, not in a
	/// share callback.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			// do nothing
		} else {
			if (clickLineButton && !Result.Instance.IsReceivedLineShareReward) {
				var rewardMoney = Result.Instance.ReceiveLineShareReward();
				if (rewardMoney > 0) {
					lineShareButton.Disabled = true;
					ShowShareResultPopup(rewardMoney);
				}

				// The flag is reset only on this path. If the reward was already received, it
				// stays set and OnClickLineButton keeps ignoring taps.
				clickLineButton = false;
			}
		}
	}

	public override void Initialize() {
		rwardLabel.text = TextManager.Instance.Get("LABEL_REWARD");

		foreach (var textButton in textButtons) {
			textButton.Initialize();
		}

		recommendGamesButton.gameObject.SetActive(true);
	}

	public override void Show() {
		clickLineButton = false;

		twitterShareButton.Disabled = false;
		lineShareButton.Disabled = false;

		Footer.Hide();
		confirmLayer.SetActive(true);
		shareLayer.SetActive(false);

		money.text = GameStringUtil.ShortValue(Result.Instance.Money, 2, true);
		collectionItem.text = Result.Instance.CollectionItemName;
		message.text = Result.Instance.GetMessage();

		result.SetActive(false);

		Field.Hide();

		gameObject.SetActive(true);
		resultCharacter.SetInitialState();

		var stageCompleteEffect = HomeSceneScreenManager.Instance.GetEffect<StageCompleteEffect>();
		// The result panel stays hidden until the effect completes in OnEffectComplete.
		stageCompleteEffect.Play().OnComplete(OnEffectComplete);
	}

	void OnEffectComplete() {
		BGM.Play("Sound/BGM/Bgm012", false, false);

		result.SetActive(true);
	}

	public void OnConfirmButton() {
		confirmLayer.SetActive(false);
		shareLayer.SetActive(true);
	}

	public void OnNextButtonClick() {
		Hide();

		Result.Instance.Clear();
		Twitter.Instance.Clear();
	}

	public void OnClickLineButton() {
		// Without LINE installed nothing happens, so no flag is set and no reward can follow.
		if (!Line.Installed) {
			return;
		}

		if (clickLineButton) {
			return;
		}

		clickLineButton = true;

		Share.LineStageComplete();
	}

	public void OnClickTwitterButton() {
		Share.TwitterStageComplete(ScreenShot.Texture, OnTwitterShareComplete);
	}

	void OnTwitterShareComplete() {
		// The Twitter reward is granted only on a successful share. The button is disabled only
		// when a positive reward was paid.
		if (Twitter.Instance.IsSucceeded) {
			var rewardMoney = Result.Instance.ReceiveTwitterShareReward();
			if (rewardMoney > 0) {
				twitterShareButton.Disabled = true;
				ShowShareResultPopup(rewardMoney);
			}
		}
	}

	void ShowShareResultPopup(decimal value) {
		var message = string.Format(TextManager.Instance.Get("RESULT_SHARE_REWARD_MASSAGE_FORMAT"), GameStringUtil.ShortValue(value, 2, true));
		Alert.Open(message);
	}

	public void OnClickRecommendGamesButton() {
		GameFeatObserver.Instance.ShowOfferwall();
	}
	
	public void OnClickOurGamesButton() {
		OurGames.Open();
	}

	public void Hide() {
		ScreenShot.Clear();
		fadeOut.Play().OnComplete(OnCompleteFadeOut);
	}

	void OnCompleteFadeOut() {
		gameObject.SetActive(false);
		resultCharacter.gameObject.SetActive(false);
		result.SetActive(false);

		// A story id of 0 means no story follows, so the next stage data is set and the stage
		// screen shown. Otherwise the story starts.
		var storyId = Stage.Instance.GetStageCompleteStoryId();
		if (storyId == 0) {
			Stage.Instance.SetNextStageData();
			HomeSceneScreenManager.Instance.ShowScreen<StageScreen>();
		} else {
			Story.Instance.Start(storyId, false);
		}
	}

}
