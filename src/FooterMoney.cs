/*
 * Shows the player's money in the footer, and StartCountUp animates it from Cashier's previous
 * value toward the new one in four steps, 0.1 s apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterMoney : MonoBehaviour {

	private const float COUNT_PER_DELAYTIME = 4;
	private const float DELAY_TIME = 0.1f;

	[SerializeField]
	private Text money;

	private string format;

	private int updateCount;

	private long before;

	public void Initialize() {
		this.format = TextManager.Instance.Get("FOOTER_MONEY_FORMAT");
		this.UpdateText();
	}

	public void UpdateText() {
		this.money.text = string.Format(this.format, GameStringUtil.ShortValue(Cashier.Instance.Money, 1, true));
	}

	public void StartCountUp() {
		this.CancelInvoke();
		this.updateCount = 0;
		this.Invoke("DelayCountUp", DELAY_TIME);
	}

	private void DelayCountUp() {
		this.updateCount++;
		// With Before 1000 and Difference 100, steps one to three show 1025, 1050 and 1075; the
		// fourth shows Cashier's current money.
		long current = Cashier.Instance.Before + (long)(Cashier.Instance.Difference / COUNT_PER_DELAYTIME * this.updateCount);
		if(this.updateCount < COUNT_PER_DELAYTIME) {
			this.money.text = string.Format(this.format, GameStringUtil.ShortValue(current, 1, true));
			this.Invoke("DelayCountUp", DELAY_TIME);
		} else {
			this.UpdateText();
		}
	}
}
