/*
 * Offers a reward movie during a ten-second countdown while stage input is off. Yes stops the
 * countdown and plays the movie; no, the countdown ending or OnClose all go through Hide, which
 * stops the timer, saves a flag and turns stage input back on. A finished movie also grants the
 * reward and plays the fever-ready effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovieRewardScreen : BaseScreen {

	[SerializeField]
	private TextInitializer textInitializer;

	[SerializeField]
	private MovieRewardTimer timer;

	[SerializeField]
	private Text remainingTime;

	private string timeFormat;

	public override void Initialize() {
		this.textInitializer.Initialize();
		this.timeFormat = TextManager.Instance.Get("MOVIE_REWARD_REMAINING_TIME_FORMAT");
	}

	public void OnClickYesButton() {
		this.timer.StopTimer();

		AdfurikunMovieRewardUtility.instance.playMovieReward();
	}

	public void OnClickNoButton() {
		this.Hide();
	}

	public override void Show() {
		HomeSceneScreenManager.Instance.GetEffect<UpdateMaxDamgeEffect>().End();
		HomeSceneScreenManager.Instance.GetEffect<CollectionItemGetEffect>().End();

		HomeSceneScreenManager.Instance.GetScreen<StageScreen>().DisableInput();

		this.timer.StartTimer();
		// The text is filled at once so the starting time shows before the first tick one second
		// later.
		this.remainingTime.text = string.Format(this.timeFormat, this.timer.RemainingTime);

		this.gameObject.SetActive(true);
	}

	public void Hide() {
		this.gameObject.SetActive(false);
		// A countdown still running would close the screen again later.
		this.timer.StopTimer();

		MovieReward.Instance.SaveDamageAfterFlag();
		HomeSceneScreenManager.Instance.GetScreen<StageScreen>().EnableInput();
	}

	public void OnCompleteTimer() {
		this.remainingTime.text = string.Format(this.timeFormat, this.timer.RemainingTime);
		this.Hide();
	}

	public void OnTimer() {
		this.remainingTime.text = string.Format(this.timeFormat, this.timer.RemainingTime);
	}

	/// <summary>
	/// Closes before granting the reward, so stage input is back on when the effect plays.
	/// </summary>
	public void OnFinishedPlaying() {
		// スクリーンを閉じて
		this.Hide();

		// ここで魔石ゲットして
		MovieReward.Instance.ReceiveReward();

		// エフェクト再生
		FeverReadyEffect feverReadyEffect = HomeSceneScreenManager.Instance.GetEffect<FeverReadyEffect>();
		feverReadyEffect.Play();
	}

	public void OnClose() {
		this.Hide();
	}
}
