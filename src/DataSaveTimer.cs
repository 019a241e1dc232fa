/*
 * Fires onTimer every 10 seconds while in battle. StartTimer does nothing outside battle and
 * cancels any pending call before scheduling, and StopTimer ends the repeat.
 */
using UnityEngine;
using UnityEngine.Events;

public class DataSaveTimer : MonoBehaviour {
	const float TIME = 10f;

	[SerializeField] UnityEvent onTimer;

	public DataSaveTimer() {
	}

	public void StartTimer() {
		if (!Stage.Instance.IsInBatle()) {
			return;
		}

		StopTimer();

		Invoke("OnTimer", TIME);
	}

	public void StopTimer() {
		CancelInvoke();
	}

	void OnTimer() {
		onTimer.Invoke();

		Invoke("OnTimer", TIME);
	}

}
