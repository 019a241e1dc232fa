/*
 * Shows the boss's hitpoints as text over the maximum and as a gauge whose mask height follows the
 * hitpoint rate. UpdateHitpoint sets everything at once. AnimatedUpdate sets the first mask at
 * once, tweens the second over 1.5 seconds and records the drop in difference, so Update counts
 * the shown number down to the new hitpoint at the same pace.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class BossLifeGauge : BaseUIBehaviour {
	[SerializeField] Text   valueText;
	[SerializeField] Text   max;
	[SerializeField] RectTransform  gaugeMask;
	[SerializeField] RectTransform  gaugeMask2;

	const float ANIMATION_TIME = 1.5f;

	const int GAUGE_MASK_MAX_HEIGHT = 120;
	const int GAUGE_MASK_HEIGHT = 114;

	decimal beforeValue;
	decimal displayValue;

	decimal difference;

	public BossLifeGauge() {
	}

	void Update() {
		if (displayValue > beforeValue) {
			// Each frame removes a slice of the total drop, so the whole difference is covered in
			// about ANIMATION_TIME. The check below clamps any overshoot to the target.
			displayValue -= difference * (decimal)(Time.deltaTime / ANIMATION_TIME);
			valueText.text = GameStringUtil.ShortValue(displayValue, 2, true);
			if (displayValue < beforeValue) {
				displayValue = beforeValue;
				valueText.text = GameStringUtil.ShortValue(displayValue, 2, true);
			}
		}
	}

	public void UpdateHitpoint() {
		var rate = (float)(Boss.Instance.Hitpoint / Boss.Instance.MaxHitpoint);
		UpdateGauge(rate, false);
		UpdateText();
	}

	public void AnimatedUpdate() {
		var rate = (float)(Boss.Instance.Hitpoint / Boss.Instance.MaxHitpoint);
		UpdateGauge(rate, true);

		var interval = 0.1f;
		var max = (int)(ANIMATION_TIME / interval);
		if (max <= 0) {
			UpdateHitpoint();
			return;
		}

		difference = beforeValue - Boss.Instance.Hitpoint;
		beforeValue = Boss.Instance.Hitpoint;
	}

	public void UpdateText() {
		var value = Boss.Instance.Hitpoint;
		displayValue = beforeValue = value;
		max.text = "/" + GameStringUtil.ShortValue(Boss.Instance.MaxHitpoint, 2, true);
		valueText.text = GameStringUtil.ShortValue(displayValue, 2, true);
	}

	void UpdateGauge(float value, bool isAnimated) {
		if (value < 0 || value > 1f) {
			return;
		}

	   // Maps a rate of 0 to 1 onto a height of 6 to 120. For example, at rate 0.5 the height is
	   // 120 - 0.5 * 114 = 63.
	   var gaugeHeight = GAUGE_MASK_MAX_HEIGHT - (1f - value) * GAUGE_MASK_HEIGHT;
		gaugeMask.sizeDelta = new Vector2(gaugeMask.sizeDelta.x, gaugeHeight);

		if (isAnimated) {
			gaugeMask2.DOSizeDelta(new Vector2(gaugeMask.sizeDelta.x, gaugeHeight), ANIMATION_TIME);
		} else {
			gaugeMask2.sizeDelta = new Vector2(gaugeMask.sizeDelta.x, gaugeHeight);
		}
	}

}
