/*
 * Shop row for the finisher power limit upgrade. Initialize loads both format strings before
 * calling UpdatePowerLimit, which shows the level, limit and cost. The buy button is disabled at
 * max level, and otherwise whenever the cost is more than the cashier's money.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsListItemPowerLimit : BaseGoodsListItem {
	[SerializeField] Text    cost;
	[SerializeField] Text    level;
	[SerializeField] Text    powerLimit;
	[SerializeField] TextButton  buyButton;

	string levelFormat;
	string powerLimitFormat;

	public GoodsListItemPowerLimit() {
	}

	public override void Initialize() {
		levelFormat = TextManager.Instance.Get("SHOP_POWER_LIMIT_LEVEL_FORMAT");
		powerLimitFormat = TextManager.Instance.Get("SHOP_POWER_LIMIT_FORMAT");

		UpdatePowerLimit();
	}

	public void UpdatePowerLimit() {
		level.text = string.Format(levelFormat, Finisher.Instance.PowerLevel);
		powerLimit.text = string.Format(powerLimitFormat, Finisher.Instance.PowerLimit);
		var value = Shop.Instance.GetPowerLimitLevelUpCost();
		cost.text = GameStringUtil.ShortValue(value, 1, true);

		if (Finisher.Instance.IsPowerLimitLevelMax()) {
			ShowLevelMax();
			buyButton.Disabled = true;
		} else {
			buyButton.Disabled = value > Cashier.Instance.Money;
		}
	}

}
