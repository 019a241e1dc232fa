/*
 * Runs the stage-clear presentation as one chain of tween callbacks, each step starting the next.
 * First the masks open and the boss fades and slides in. Then a splash and shake play, a fade and
 * balloon pop, and the hole image is revealed and captured. Finally the hole image fades out
 * before base.Complete. Every step relies on the previous tween's OnComplete, so killing a tween
 * midway stalls the chain.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StageCompleteEffect : BaseEffect
{
	[SerializeField] private Image					headMask;
	[SerializeField] private Image					bottomMask;
	[SerializeField] private BossBustup				bossBustup;
	[SerializeField] private SpriteRenderer			bossImage;
	[SerializeField] private SpriteRenderer			splash;
	[SerializeField] private SpriteRenderer			balloon;
	[SerializeField] private HoleImage				holeImage;
	[SerializeField] private SpriteRenderer			fade;


	public override void Begin()
	{
		// Set up front so the hole image shows this boss once it is revealed near the end.
		this.holeImage.SetImage(Boss.Instance.BossId);

		float showTime = 0.8f;
		Vector2 endSizeDelta = new Vector2(760, 300);

		this.headMask.gameObject.SetActive(true);
		this.headMask.rectTransform.sizeDelta = new Vector2(760, 0);
		// Only the bottom mask's tween drives the chain; both use the same 0.8 s, so they finish
		// together.
		this.headMask.rectTransform.DOSizeDelta(endSizeDelta, showTime).SetEase(Ease.OutQuart);

		this.bottomMask.gameObject.SetActive(true);
		this.bottomMask.rectTransform.sizeDelta = new Vector2(760, 0);
		this.bottomMask.rectTransform.DOSizeDelta(endSizeDelta, showTime).SetEase(Ease.OutQuart).OnComplete(() => {
			CnShowMaskComplete();
		});
	}

	private void CnShowMaskComplete()
	{
		float showTime = 0.4f;
		this.bossImage.DOFade(1f, showTime).SetEase(Ease.InSine);

		// Starts the bust-up at (-114, -174) and slides it to the origin over 0.4 s while the boss
		// image fades in.
		this.bossBustup.transform.localPosition = new Vector3(-114, -174, 0);
		this.bossBustup.transform.DOLocalMove(new Vector3(0f, 0f), showTime).SetEase(Ease.OutQuart).OnComplete(() => {
			OnShowCharacterComplete();
		});
	}

	private void OnShowCharacterComplete()
	{
		splash.color = Color.white;
		splash.gameObject.SetActive(true);
		bossBustup.SetDamageFace();
		bossBustup.transform.DOShakePosition(0.4f, 10f).OnComplete(() => {
			OnShowSplashComplete();
		});
	}
	
	private void OnShowSplashComplete()
	{
		// Pins the bust-up back at the origin so the shake leaves no offset.
		bossBustup.transform.localPosition = new Vector3(0f, 0f);
		fade.color = new Color(1f, 1f, 1f, 0f);
		fade.gameObject.SetActive(true);
		fade.DOFade(1f, 0.3f).OnComplete(() => {
			SE.Play("Sound/SE/Se015");

			balloon.color = Color.white;
			balloon.gameObject.SetActive(true);
			// The balloon pops from 60% to full size over 0.3 s, after the fade has covered the
			// screen.
			balloon.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
			balloon.transform.DOScale(1f, 0.3f).OnComplete(() => {
				OnShowBalloonComplete();
			});
		});
	}
	
	private void OnShowBalloonComplete()
	{
		balloon.DOFade(0f, 0.4f).OnComplete(() => {
			fade.gameObject.SetActive(false);

			// Resetting the colour to opaque white matters because OnCaptureComplete fades it to
			// zero; without the reset a later run would reveal an invisible image.
			this.holeImage.Image.color = Color.white;
			holeImage.gameObject.SetActive(true);
			splash.gameObject.SetActive(false);

			// In the Windows editor the capture step is skipped and the chain continues at once.
			// Elsewhere OnCaptureComplete is passed to ScreenShot.Save as its callback, so the
			// final fade waits on it.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				OnCaptureComplete();
			} else {
				ScreenShot.Save(OnCaptureComplete);
			}
		});
	}

	private void OnCaptureComplete()
	{
		// The last step: the hole image fades over 2 s before the effect reports completion.
		holeImage.Image.DOFade(0f, 2f).SetEase(Ease.InQuart).OnComplete(() => {
			base.Complete();
		});
	}
}
