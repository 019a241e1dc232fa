/*
 * Flashes a white sprite over the field and completes once the flash has faded out.
 */
using UnityEngine;
using DG.Tweening;

public class FieldFlashEffect : BaseEffect
{
	[SerializeField] private SpriteRenderer			image;

	public override void Begin()
	{
		image.gameObject.SetActive(true);
		this.image.color = new Color(1f, 1f, 1f, 0f);

		// Rises to 0.7 alpha over 0.4 s, then fades to 0 over 1 s; Complete fires after about 1.4
		// s.
		Sequence seq = DOTween.Sequence();
		seq.Append(image.DOFade(0.7f, 0.4f).SetEase(Ease.InQuart));
		seq.Append(image.DOFade(0f, 1f).SetEase(Ease.InQuad));
		seq.Play().OnComplete(() => {
			image.gameObject.SetActive(false);
			base.Complete();
		});
	}
}
