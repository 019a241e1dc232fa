/*
 * Popup for entering a serial code. Show clears the field and animates the window in, and Complete
 * sends the text to SerialCode for authentication. The result arrives later through the
 * receive_success and receive_faild listeners registered in Initialize. Success refreshes an open
 * shop, shows the message and closes; failure only shows the message, leaving the popup open for
 * another try.
 */
using Events = Generic.Events;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SerialCodePopup : BaseScreen {
	const float SHOW_ANIMATION_TIME = 0.3f;
	const float HIDE_ANIMATION_TIME = 0.2f;

	[SerializeField] TextInitializer textInitializer;
	[SerializeField] Image        background;
	[SerializeField] CanvasGroup  canvasGroup;
	[SerializeField] RectTransform window;
	[SerializeField] InputField   serialCode;

	public SerialCodePopup() {
	}

	public override void Initialize() {
		textInitializer.Initialize();

		// The listeners stay registered across showings and are removed only in OnDestroy.
		SerialCode.Instance.AddListener("receive_success", OnReceiveSuccess);
		SerialCode.Instance.AddListener("receive_faild",   OnReceiveFaild);
	}

	private void OnDestroy() {
		// SerialCode outlives this object, so its listeners come off with it.
		SerialCode.Instance.RemoveListener("receive_success", OnReceiveSuccess);
		SerialCode.Instance.RemoveListener("receive_faild",   OnReceiveFaild);
	}

	public override void Show() {
		serialCode.text = string.Empty;

		// Input stays blocked until the show animation finishes, when OnShowComplete turns
		// raycasts back on.
		canvasGroup.blocksRaycasts = false;
		gameObject.SetActive(true);

		background.color = new Color(1f, 1f, 1f, 0f);
		background.DOFade(1f, HIDE_ANIMATION_TIME);

		window.localScale = new Vector3(0.9f, 0.9f, 1f);
		window.DOScale(1f, SHOW_ANIMATION_TIME).SetEase(Ease.OutBack);
		canvasGroup.DOFade(1f, SHOW_ANIMATION_TIME).SetEase(Ease.OutExpo).OnComplete(OnShowComplete);
	}

	protected virtual void OnShowComplete() {
		canvasGroup.blocksRaycasts = true;
	}

	public void OnClickCompleteButton() {
		SerialCode.Instance.Authenticate(serialCode.text);
	}

	public void OnClickCloseButton() {
		Hide();
	}

	public void Hide() {
		canvasGroup.blocksRaycasts = false;

		background.DOFade(0f, HIDE_ANIMATION_TIME);

		// Hides with a small bounce: the window scales up to 1.05 in 0.1 s, then shrinks to 0.9
		// and fades over 0.2 s. Deactivation waits for the shrink to finish.
		window.DOScale(1.05f, 0.1f).OnComplete(() => {
			window.DOScale(0.9f, HIDE_ANIMATION_TIME).OnComplete(OnHideComplete);
			canvasGroup.DOFade(0f, HIDE_ANIMATION_TIME);
		});
	}

	protected virtual void OnHideComplete() {
		gameObject.SetActive(false);
	}

	void OnReceiveSuccess(Events.IEvent e) {
		var screen = HomeSceneScreenManager.Instance.GetScreen<ShopScreen>();
		if (screen.IsDisplayed()) {
			screen.UpdateContents();
		}

		var serialCodeEvent = e as SerialCodeEvent;
		Alert.Open(serialCodeEvent.Message);

		Hide();
	}

	void OnReceiveFaild(Events.IEvent e) {
		var serialCodeEvent = e as SerialCodeEvent;
		Alert.Open(serialCodeEvent.Message);
	}

}
