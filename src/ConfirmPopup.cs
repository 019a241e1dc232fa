/*
 * Yes/no confirmation popup that runs a callback on yes; the static popup field allows only one at
 * a time, and it is cleared after the hide animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class ConfirmPopup : BasePopup {
	public Text message;
	[SerializeField]
	private TextButton yesButton;

	[SerializeField]
	private TextButton noButton;

	private UnityAction yesCallback;

	private static ConfirmPopup popup;

	public static void Open(string message, UnityAction yesCallback) {
		// A call while a popup is open, or still closing, is ignored.
		if(popup != null) {
			return;
		}

		GameObject gameObj = PopupManager.Instance.Create("ConfirmPopup");
		if(gameObj == null) {
			return;
		}

		popup = gameObj.GetComponent<ConfirmPopup>();
		popup.yesCallback = yesCallback;
		popup.message.text = message;

		popup.yesButton.SetLabelText(TextManager.Instance.Get("LABEL_YES"));
		popup.noButton.SetLabelText(TextManager.Instance.Get("LABEL_NO"));

		popup.Show();
	}

	public void OnClickYesButton() {
		this.yesCallback.Invoke();
		this.Hide();
	}

	public void OnClickNoButton() {
		this.Hide();
	}

	/// <summary>
	/// Replaces the base version, so the native ad is not shown again here.
	/// </summary>
	protected override void OnHideComplete()
	{
		this.yesCallback = null;
		this.gameObject.SetActive(false);
		GameObject.Destroy (this.gameObject);
		popup = null;
	}
}
