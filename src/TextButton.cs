/*
 * Image button with a label; Initialize looks up textKey through TextManager, and a null or empty
 * key leaves the label unchanged.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TextButton : ImageButton {

	[SerializeField]
	string textKey;

	[SerializeField]
	Text label;

	public void Initialize() {
		if (textKey != null && textKey.Length > 0) {
			label.text = TextManager.Instance.Get(textKey);
		}
	}

	public void SetLabelText(string value) {
		label.text = value;
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
