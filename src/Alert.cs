/*
 * Opens a one-button message popup from a prefab, shows it with the shared popup animation, and
 * runs an optional callback once when it is closed; the popup destroys itself after its hide
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class Alert : BasePopup {
	public Text message;
	private UnityAction onClose;

	public static void Open(string message, UnityAction closeCallback = null) {
		GameObject gameObj = PopupManager.Instance.Create("Alert");
		if(gameObj == null) {
			return;
		}

		Alert alert = gameObj.GetComponent<Alert>();
		alert.message.text = message;
		alert.Show();
		alert.onClose = closeCallback;
	}

	public void OnClickCloseButton() {
		this.Hide();
		if (this.onClose != null) {
			this.onClose.Invoke ();
			this.onClose = null;
		}
	}

	protected override void OnHideComplete()
	{
		this.gameObject.SetActive(false);
		GameObject.Destroy (this.gameObject);
	}
}
