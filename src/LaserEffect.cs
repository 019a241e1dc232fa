/*
 * Flashes a laser line: it activates, starts "Play", fades both line ends from clear to white and
 * back, then completes.
 */
using UnityEngine;
using DG.Tweening;

public class LaserEffect : BaseEffect
{
	[SerializeField] private LineRenderer lineRenderer;
	[SerializeField] private Animator			animator;

	public override void Begin()
	{
		base.gameObject.SetActive(true);

		this.animator.Play("Play");

		Color2 startColor = new Color2(new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 0f));
		Color2 endColor = new Color2(Color.white, Color.white);

		// Each half takes 0.2 s, so Complete fires about 0.4 s after Begin.
		lineRenderer.DOColor(startColor, endColor, 0.2f).OnComplete(() => {

			lineRenderer.DOColor(endColor, startColor, 0.2f).OnComplete(() => {

				this.Complete();

			});

		});
	}

	protected override void Complete()
	{
		base.Complete();
	}
}
