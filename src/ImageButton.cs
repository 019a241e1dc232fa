/*
 * Tappable image button that reacts on pointer down, plays an optional sound and raises its
 * onClick event. With tween animation and an image, the click fires at the peak of a 0.1 s grow to
 * 1.1 and taps are accepted again after it shrinks back; otherwise it fires at once and reopens
 * after 0.1 s.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ImageButton : BaseUIBehaviour, IPointerDownHandler {

	private const int DISABLED_COLOR = 0x808080;

    public bool tweenAnimation = true;

	[SerializeField]
	private Image image;

	[SerializeField]
	private string soundPath;

	[SerializeField]
	private UnityEvent onClick;

	private bool disabled;

	private bool ignoreClick;

	public bool RaycastTarget {
		set {
			this.image.raycastTarget = value;
		}
	}

	protected virtual void OnClick() {
		this.PlaySE();
		this.onClick.Invoke();
	}

	private void PlaySE() {
		// No sound is played when the path is null or empty.
		if(this.soundPath != null && this.soundPath != string.Empty) {
			SE.Play(this.soundPath, true);
		}
	}

	public void OnPointerDown(PointerEventData eventData) {
		// Taps are dropped while disabled or while the previous tap is still being handled.
		if(this.disabled || this.ignoreClick) {
			return;
		}

		this.ignoreClick = true;
		if(!this.tweenAnimation || this.image == null) {
			this.OnClick();
			this.Invoke("DisableIgnoreClick", 0.1f);

		} else {
			this.StartAnimation();
		}
	}

	private void DisableIgnoreClick() {
		this.ignoreClick = false;
	}

	public void OnPointerUp(PointerEventData eventData) {
	}

	protected virtual void StartAnimation() {
		Sequence sequence = DOTween.Sequence();

		sequence.Append(
			this.image.rectTransform.DOScale(1.1f, 0.1f)
			.OnComplete(delegate {
				this.OnClick();
			})
		);
		sequence.Append(
			this.image.rectTransform.DOScale(1f, 0.1f)
		).OnComplete(delegate {
			// 連打対策
			this.ignoreClick = false;
		});
	}

	public bool Disabled {
		get {
			return this.disabled;
		}
		set {
			this.disabled = value;
			if(this.image == null) {
				return;
			}
			// A disabled button is tinted with DISABLED_COLOR and returns to white when enabled;
			// the flag is kept even without an image.
			this.image.color = this.disabled? ColorUtil.Create(DISABLED_COLOR) : Color.white;
		}
	}

	public void SetImage(Sprite sprite) {
		image.sprite = sprite;
	}

	public void AddClickListener(UnityAction unityAction) {
		this.onClick.AddListener(unityAction);
	}

	public void RemoveClickListener(UnityAction unityAction) {
		this.onClick.RemoveListener(unityAction);
	}
}
