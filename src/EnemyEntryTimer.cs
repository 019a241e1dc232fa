/*
 * Fires onTimer repeatedly while the stage is in battle, every 0.1 seconds during fever and every
 * 0.5 seconds otherwise. Each firing rechecks the battle state before it reschedules, so the loop
 * stops once battle ends.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnemyEntryTimer : MonoBehaviour {
	[SerializeField] UnityEvent onTimer;

	public EnemyEntryTimer() {
	}

	public void StartTimer() {
		StopTimer();

		if (!Stage.Instance.IsInBatle()) {
			return;
		}

		float time = Fever.Instance.IsStarted() ? 0.1f : 0.5f;
		Invoke("OnTimer", time);
	}

	public void StopTimer() {
		CancelInvoke();
	}

	void OnTimer() {
		onTimer.Invoke();

		if (!Stage.Instance.IsInBatle()) {
			return;
		}

		float time = Fever.Instance.IsStarted() ? 0.1f : 0.5f;
		Invoke("OnTimer", time);
	}

}
