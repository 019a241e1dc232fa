/*
 * Settings screen that mirrors BGM, sound-effect and notice toggles into Setting and opens the
 * credit, terms and other text files, the serial code popup and the ranking. Initialize loads the
 * toggles from Setting and keeps the serial code button hidden once every code is received,
 * listening on SerialCode until destroyed. Show and Hide slide and fade the window over 0.3 s,
 * with input blocked while it moves.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Generic.Events;

public class OptionScreen : BaseScreen {

	[SerializeField]
	private TextInitializer textInitializer;

	[SerializeField]
	private Image background;

	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private RectTransform window;

	[SerializeField]
	private Toggle bgm;

	[SerializeField]
	private Toggle se;

	[SerializeField]
	private Toggle notice;

	[SerializeField]
	private TextButton serialCodeButton;

	[SerializeField]
	private Text version;

	public override void Initialize() {
		this.textInitializer.Initialize();

		// 有効／無効状態を反映
		this.bgm.isOn = Setting.Instance.BGMEnable;
		this.se.isOn = Setting.Instance.SEEnable;
		this.notice.isOn = Setting.Instance.NoticeEnable;

		if(SerialCode.Instance.IsAllReceived()) {
			this.serialCodeButton.gameObject.SetActive(false);
		}

		this.textInitializer.SetFormatText("VERSION_FORMAT", "1.2");

		SerialCode.Instance.AddListener("receive_success", this.OnReceiveSuccess);
	}

	private void OnDestroy() {
		// SerialCode outlives this object, so its listener comes off with it.
		SerialCode.Instance.RemoveListener("receive_success", this.OnReceiveSuccess);
	}

	/// <summary>
	/// ポップアップを表示.
	/// </summary>
	public override void Show() {
		if(NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Hide();
		}

		// Input is off until the slide-in finishes, when the OnComplete callback turns it back on.
		this.canvasGroup.blocksRaycasts = false;
		this.gameObject.SetActive(true);
		this.background.color = new Color(1, 1, 1, 0);
		this.background.DOFade(1, 0.2f);
		this.canvasGroup.alpha = 0;
		this.canvasGroup.DOFade(1, 0.3f);
		// The window starts 80 units low and rises to its anchored place with an overshoot.
		this.window.anchoredPosition = new Vector2(0, -80);
		this.window.DOAnchorPosY (0, 0.3f, false)
			.SetEase(Ease.OutBack)
			.OnComplete (delegate {
				this.canvasGroup.blocksRaycasts = true;
			});
	}

	public void OnClickCloseButton() {
		this.Hide();

		// The ad comes back after 0.2 s, while the close animation is still running; Hide alone
		// does not show it again.
		this.Invoke("ShowNativeAdvertisement", 0.2f);
	}

	private void ShowNativeAdvertisement() {
		if(NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Show();
		}
	}

	/// <summary>
	/// ポップアップを非表示にする.
	/// </summary>
	public void Hide() {
		this.canvasGroup.blocksRaycasts = false;

		// The background fade starts 0.1 s late so it ends with the 0.3 s window slide, and only
		// then is the screen deactivated.
		this.background.DOFade(0, 0.2f).SetDelay(0.1f)
			.OnComplete(delegate {
				this.gameObject.SetActive(false);
			});
		this.canvasGroup.DOFade(0, 0.3f)
			.SetEase(Ease.OutQuart);
		this.window.DOAnchorPosY (-80, 0.3f, false)
			.SetEase(Ease.InBack);
	}

	public void OnBGMCheckBoxChange() {
		Setting.Instance.BGMEnable = this.bgm.isOn;
	}

	public void OnSECheckBoxChange() {
		Setting.Instance.SEEnable = this.se.isOn;
	}

	public void OnNoticeCheckBoxChange () {
		Setting.Instance.NoticeEnable = this.notice.isOn;
	}

	public void OnCreditButtonClick() {
		TextPopup.OpenFile(Setting.Instance.GetCreditFilePath(), string.Empty);
	}

	public void OnTOSButtonClick() {
		TextPopup.OpenFile(Setting.Instance.GetTOSFilePath(), string.Empty);
	}

	public void OnSCTButtonClick() {
		TextPopup.OpenFile(Setting.Instance.GetSCTFilePath(), string.Empty);
	}

	public void OnClickSerialCodeButton() {
		HomeSceneScreenManager.Instance.ShowScreen<SerialCodePopup>();
	}

	public void OnRankingButtonClick() {
		LobiRanking.Show();
	}

	/// <summary>
	/// The button hides only when the last code is received; earlier successes leave it showing.
	/// </summary>
	private void OnReceiveSuccess(IEvent e) {
		if(SerialCode.Instance.IsAllReceived()) {
			this.serialCodeButton.gameObject.SetActive(false);
		}
	}
}
