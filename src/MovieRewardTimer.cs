/*
 * Countdown of ten one-second ticks: each tick before the end raises onTimer, and the tick that
 * reaches zero clamps the time to 0 and raises onComplete instead, so onTimer fires nine times.
 */
using UnityEngine;
using UnityEngine.Events;

public class MovieRewardTimer : MonoBehaviour {

	[SerializeField]
	private UnityEvent onTimer;

	[SerializeField]
	private UnityEvent onComplete;

	private float remainingTime;

	private float delayTime;

	public float RemainingTime {
		get {
			return this.remainingTime;
		}
	}

	public void StartTimer() {
		this.StopTimer();
		this.remainingTime = 10;
		this.delayTime = 1;
		this.Invoke("OnTimer", this.delayTime);
	}

	public void StopTimer() {
		this.CancelInvoke();
	}

	private void OnTimer() {
		this.remainingTime -= this.delayTime;
		if(this.remainingTime <= 0) {
			this.remainingTime = 0;
			this.OnComplete();
		} else {
			this.onTimer.Invoke();
			this.Invoke("OnTimer", this.delayTime);
		}
	}

	private void OnComplete() {
		this.onComplete.Invoke();
	}
}
