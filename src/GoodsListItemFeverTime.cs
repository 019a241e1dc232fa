/*
 * Shop row for the fever time limit upgrade. Initialize loads the level and limit formats before
 * calling UpdateFeverTimeLimit, which needs them to format the text. The buy button is disabled at
 * max level, and otherwise whenever the cost exceeds the cashier's money.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsListItemFeverTime : BaseGoodsListItem {
	[SerializeField] Text    cost;
	[SerializeField] Text    level;
	[SerializeField] Text    feverTimeLimit;
	[SerializeField] TextButton  buyButton;

	string levelFormat;
	string feverTimeLimitFormat;

	public GoodsListItemFeverTime() {
	}

	public override void Initialize() {
		levelFormat = TextManager.Instance.Get("SHOP_FEVER_TIME_LEVEL_FORMAT");
		feverTimeLimitFormat = TextManager.Instance.Get("SHOP_FEVER_TIME_LIMIT_FORMAT");

		UpdateFeverTimeLimit();
	}

	public void UpdateFeverTimeLimit() {
		level.text = string.Format(levelFormat, Fever.Instance.FeverTimeLevel);
		feverTimeLimit.text = string.Format(feverTimeLimitFormat, Fever.Instance.FeverTimeLimit);
		var value = Shop.Instance.GetFeverTimeLimitLevelUpCost();
		cost.text = GameStringUtil.ShortValue(value, 1, true);

		if (Fever.Instance.IsFeverTimeLimitLevelMax()) {
			ShowLevelMax();
			buyButton.Disabled = true;
		} else {
			buyButton.Disabled = value > Cashier.Instance.Money;
		}
	}

}
