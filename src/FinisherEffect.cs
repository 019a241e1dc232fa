/*
 * Plays the finisher shot animation that matches the user's power and relays its timing back to
 * Finisher. Initialize hooks every series' OnHit and OnComplete and subscribes to Finisher's
 * "shoot" event. OnShoot then picks one series, and that series calls back Hit and
 * OnShootEffectComplete. The playing flag is set by OnShoot and cleared only by
 * OnShootEffectComplete, which gates each shot until the last one finishes.
 */
using UnityEngine;
using Generic.Events;


public class FinisherEffect : BaseEffect, IInitialize
{
	[SerializeField] private FieldHero hero;
	[SerializeField] private FinisherSeries max;
	[SerializeField] private FinisherSeries medium;
	[SerializeField] private FinisherSeries min;

	private bool playing;
	public bool IsPlaying { get { return playing; } }

	public override void Initialize()
	{
		base.Initialize();

		// Each += adds another handler, so Initialize must run once, or Finisher.Hit and Complete
		// would fire multiple times per shot.
		max.OnComplete += OnShootEffectComplete;
		medium.OnComplete += OnShootEffectComplete;
		min.OnComplete += OnShootEffectComplete;

		max.OnHit += Hit;
		medium.OnHit += Hit;
		min.OnHit += Hit;

		Finisher.Instance.AddListener("shoot", OnShoot);
	}

	private void OnDestroy()
	{
		// Finisher outlives this object, so its listener comes off with it.
		Finisher.Instance.RemoveListener("shoot", OnShoot);
	}

	public void OnShoot<FinisherEvent>(FinisherEvent e)
	{
		if (playing) {
			return;
		}
		this.playing = true;

		hero.ClearChargeEffect();

		FinisherSeries series;
		// Any status other than Full or Middle falls through to the min series.
		Finisher.FinisherChargeStatus status = Finisher.Instance.GetUserPowerStatus();
		if (status == Finisher.FinisherChargeStatus.Full) {
			series = this.max;
		} else if (status == Finisher.FinisherChargeStatus.Middle) {
			series = this.medium;
		} else {
			series = this.min;
		}
		series.Play();

		SE.Play("Sound/SE/Se005");
	}

	private void Hit()
	{
		Finisher.Instance.Hit();
	}

	private void OnShootEffectComplete()
	{
		this.playing = false;
		Finisher.Instance.Complete();
	}
}
