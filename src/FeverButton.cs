/*
 * Footer fever button with a balloon that shows the fever state: ready, time left in a running
 * fever, or time until the next one. A one-second Invoke loop updates Fever's time and the text
 * until Fever reports ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeverButton : ImageButton {

	[SerializeField]
	private GameObject balloon;

	[SerializeField]
	private Text time;

	[SerializeField]
	private FieldPartner partner;

	protected override void OnClick() {
		base.OnClick();
		this.partner.PlayClick();
	}

	public void UpdateButton() {
		// Until tutorial step 2 is complete the balloon stays hidden.
		if(!Tutorial.Instance.IsComplete(2)) {
			this.balloon.SetActive(false);
			return;
		}

		this.balloon.SetActive(true);
		this.UpdateText();
	}

	public void UpdateText() {
		if(Fever.Instance.IsReady()) {
			time.text = TextManager.Instance.Get("FOOTER_FEVER_READY");
		} else if(Fever.Instance.IsStarted()) {
			string format = TextManager.Instance.Get("FOOTER_FEVER_REMAINING_TIME_FORMAT");
			time.text = string.Format(format, TimeUtil.SecondToString(Fever.Instance.RemainingTime));
		} else {
			string format = TextManager.Instance.Get("FOOTER_FEVER_TIME_FORMAT");
			time.text = string.Format(format, TimeUtil.SecondToString(Fever.Instance.WaitingTime));
		}
	}

	public void StartTimer() {
		if(Fever.Instance.IsReady()) {
			return;
		}
		this.StopTimer();
		this.Invoke("OnTimer", 1);
	}

	public void StopTimer() {
		// Cancels every pending Invoke on this component, including the OnTimer loop.
		this.CancelInvoke();
	}

	private void OnTimer() {
		Fever.Instance.UpdateTime();
		this.UpdateText();
		// The loop ends once Fever is ready and does not restart by itself.
		if(!Fever.Instance.IsReady()) {
			// A fever end has already scheduled a tick (StageScreen.OnFeverEnd starts the timer).
			this.CancelInvoke("OnTimer");
			this.Invoke("OnTimer", 1);
		}
	}
}
