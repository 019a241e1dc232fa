/*
 * Floating text that, once shown, rises from local y 30 to anchored y 60 while fading out over 2
 * seconds, then destroys its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Generic.Events;

public class UpAttackValue : MonoBehaviour {

	[SerializeField]
	RectTransform rectTransform;

	[SerializeField]
	Text text;

	public void SetText(string value) {
		text.text = value;
	}

	public void Show() {

		text.DOFade(0.0f, 2.0f).OnComplete(() => {
			Destroy(gameObject);
		});

		rectTransform.localPosition = new Vector3(0.0f, 30.0f);
		rectTransform.DOAnchorPosY(60.0f, 2.0f);
	}
}
