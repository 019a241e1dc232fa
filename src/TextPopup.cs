/*
 * Text popup opened either from a Resources text asset, with optional appended text, or from a
 * message string. Both paths create the popup through PopupManager and return silently if that
 * fails. Hiding deactivates and destroys the instance.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class TextPopup : BasePopup {
	[SerializeField] Text        text;
	[SerializeField] RectTransform viewPortRectTransform;
	[SerializeField] RectTransform backgroundRectTransform;

	public static void OpenFile(string filePath, string appendText = "") {
		var textAsset = Resources.Load(filePath) as TextAsset;

		var go = PopupManager.Instance.Create("TextPopup");
		if (go == null) {
			return;
		}

		var instance = go.GetComponent<TextPopup>();
		instance.SetText(textAsset.text + appendText);
		instance.Show();
	}

	public static void Open(string message) {
		var go = PopupManager.Instance.Create("TextPopup");
		if (go == null) {
			return;
		}

		var instance = go.GetComponent<TextPopup>();
		instance.SetText(message);
		instance.Show();
	}

	void SetText(string value) {
		text.text = value;

		// Grows the text box to its preferred height plus 20 px of padding, then copies that size
		// to the viewport and background so all three match.
		text.rectTransform.sizeDelta = new Vector2(text.rectTransform.sizeDelta.x, text.preferredHeight + 20f);
		viewPortRectTransform.sizeDelta = text.rectTransform.sizeDelta;
		backgroundRectTransform.sizeDelta = viewPortRectTransform.sizeDelta;
	}

	protected override void OnHideComplete() {
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

}
