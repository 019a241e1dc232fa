/*
 * Plays the fever intro, then starts Fever. Begin hides the native ad, blocks stage input, plays a
 * sound and the "Play" clip, and schedules Complete after the clip's returned duration. Complete
 * reverses those steps, starts Fever and shows the ad again.
 */
using UnityEngine;


public class FeverStartEffect : BaseEffect
{
	[SerializeField] private StageScreen			stageScreen;
	[SerializeField] private Animator				feverStart;

	private bool isPlaying;
	public bool IsPlaying { get { return isPlaying; } }

	public override void Begin()
	{
		// Ignores repeat calls while the intro runs, so Fever is not started twice.
		if (isPlaying) {
			return;
		}

		if (NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Hide();
		}

		stageScreen.DisableInput();
		SE.Play("Sound/SE/Se021");
		isPlaying = true;
		this.feverStart.gameObject.SetActive(true);

		Invoke("Complete", AnimatorUtil.Play(this.feverStart, "Play"));
	}

	protected override void Complete()
	{
		this.feverStart.gameObject.SetActive(false);
		this.isPlaying = false;
		stageScreen.EnableInput();

		Fever.Instance.Start();

		if (NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Show();
		}

		base.Complete();
	}

	/// <summary>
	/// Aborts the intro: it cancels the pending Complete, so Fever never starts, and it leaves the
	/// ad hidden.
	/// </summary>
	public void End()
	{
		this.CancelInvoke();
		isPlaying = false;
		this.feverStart.gameObject.SetActive(false);
		stageScreen.EnableInput();
	}
}
