/*
 * Base for animated popups: Show and Hide tween the window, background and canvas group with
 * DOTween, blocking input while either runs. The native ad is hidden on Show and shown again in
 * OnHideComplete, which subclasses may replace.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public abstract class BasePopup : BaseUIBehaviour {

	[SerializeField]
	private Image background;

	[SerializeField]
	private RectTransform window;

	[SerializeField]
	private CanvasGroup canvasGroup;

	private const float SHOW_ANIMATION_TIME = 0.3f;
	private const float HIDE_ANIMATION_TIME = 0.2f;

	public virtual void Show() {
		if(NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Hide();
		}
		
		// Raycasts stay off until OnShowComplete, so taps during the 0.3 s open animation are
		// ignored.
		this.canvasGroup.blocksRaycasts = false;
		this.gameObject.SetActive(true);
		// A close still animating is dropped, so its end neither hides this opening nor shows the ad.
		this.window.DOKill();
		this.background.color = new Color(1, 1, 1, 0);
		this.background.DOFade(1, HIDE_ANIMATION_TIME);
		this.window.localScale = new Vector3(0.9f, 0.9f, 1);
		this.window.DOScale(1, SHOW_ANIMATION_TIME)
			.SetEase(Ease.OutBack);
		this.canvasGroup.DOFade(1, SHOW_ANIMATION_TIME)
			.SetEase(Ease.OutExpo)
			.OnComplete (this.OnShowComplete);
	}

	protected virtual void OnShowComplete() {
		this.canvasGroup.blocksRaycasts = true;
	}

	public virtual void Hide() {
		this.canvasGroup.blocksRaycasts = false;
		this.background.DOFade (0, HIDE_ANIMATION_TIME);
		// Hide takes 0.3 s in all: the window swells to 1.05 for 0.1 s, then shrinks to 0.9 and
		// fades over 0.2 s, and OnHideComplete runs when the shrink ends.
		this.window.DOScale (1.05f, 0.1f).OnComplete (delegate {
			this.window.DOScale (0.9f, HIDE_ANIMATION_TIME).OnComplete(this.OnHideComplete);
			this.canvasGroup.DOFade (0, HIDE_ANIMATION_TIME);
		});
	}

	protected virtual void OnHideComplete() {
		this.gameObject.SetActive(false);

		if(NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Show();
		}
	}

	public virtual void OnClickBackground() {
		this.Hide();
	}
}
