/*
 * Shows one story line in a speech balloon. The row chooses the normal or shout balloon, the tip
 * that points at the speaker, and the text; shout rows also shake the balloon sideways and then
 * put it back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoryBalloon : BaseUIBehaviour {

	[SerializeField]
	Image nomalBalloon;

	[SerializeField]
	Image shoutBalloon;

	[SerializeField]
	Text message;

	[SerializeField]
	Image tipUpper;

	[SerializeField]
	Image tipUnderLeft;

	[SerializeField]
	Image tipUnderCenter;

	[SerializeField]
	Image tipUnderRight;

	Vector2 defaultPosition;

	Tweener shake = null;


	public void Show(StoryRowData data) {

		bool isShout = data.balloonType == (int)StoryBalloonType.Shout;
		nomalBalloon.gameObject.SetActive(!isShout);
		shoutBalloon.gameObject.SetActive(isShout);

		// Each tip belongs to one of four targets; any other target leaves all four tips hidden.
		StoryBalloonTarget target = (StoryBalloonTarget)data.balloonTarget;
		tipUpper.gameObject.SetActive(target == StoryBalloonTarget.Boss);
		tipUnderLeft.gameObject.SetActive(target == StoryBalloonTarget.Thirteen);
		tipUnderCenter.gameObject.SetActive(target == StoryBalloonTarget.Hero);
		tipUnderRight.gameObject.SetActive(target == StoryBalloonTarget.Partner);

		// Turns literal backslash-n pairs in the data into real line breaks.
		message.text = data.words.Replace("\\n", "\n");

		if (isShout) {

			// A shake still running from an earlier row is killed before a new one starts.
			if (shake != null && shake.IsPlaying()) {
				shake.Kill(false);
			}

			var rectTransform = GetRectTransform();
			// The position is saved before shaking so OnShakeComplete can set the balloon back to
			// it.
			defaultPosition = rectTransform.anchoredPosition;

			// Duration 0.4 seconds, strength 10 on x and 0 on y so the shake is horizontal only,
			// vibrato 10, randomness 0.
			shake = rectTransform.DOShakeAnchorPos(0.4f, new Vector2(10.0f, 0.0f), 10, 0).OnComplete(OnShakeComplete);
		}

		gameObject.SetActive(true);
	}

	void OnShakeComplete() {
		GetRectTransform().anchoredPosition = defaultPosition;
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
