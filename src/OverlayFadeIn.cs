/*
 * Starts the overlay opaque white and fades it to clear over 1.5 s, then hides it and completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OverlayFadeIn : BaseEffect
{
	[SerializeField] public Image				image;

	public override void Begin()
	{
		image.color = Color.white;
		image.DOFade(0f, 1.5f).SetEase(Ease.InQuad).OnComplete(() => {
			image.gameObject.SetActive(false);
			base.Complete();
		});
	}
}
