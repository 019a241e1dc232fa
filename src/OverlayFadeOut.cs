/*
 * Shows the overlay from transparent and fades it to opaque over 1.5 s, then completes.
 */
using UnityEngine.UI;
using DG.Tweening;

public class OverlayFadeOut : BaseEffect
{
	public Image				image;

	public override void Begin()
	{
		image.gameObject.SetActive(true);
		image.color = ColorUtil.TransparentWite;
		image.DOFade(1f, 1.5f).OnComplete(() => {
			base.Complete();
		});
	}
}
