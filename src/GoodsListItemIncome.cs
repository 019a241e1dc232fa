/*
 * Shop row for the income upgrade, with one in-game money button and two store-purchase buttons: a
 * plain level-up and a three-level-up with fever. Initialize hides the store buttons and their
 * description. UpdateIncome reveals them once the purchaser is initialized, and at max income
 * level it disables every button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsListItemIncome : BaseGoodsListItem {
	[SerializeField] Text    cost;
	[SerializeField] Text    level;
	[SerializeField] Text    income;
	[SerializeField] TextButton  buyButton;
	[SerializeField] TextButton  chargeLevelUpButton;
	[SerializeField] TextButton  chargeLevel3UpAndFeverButton;
	[SerializeField] Text    lv3UpAndFeverDescription;

	string levelFormat;
	string storePriceFormat;

	public GoodsListItemIncome() {
	}

	public override void Initialize() {
		levelFormat = TextManager.Instance.Get("SHOP_INCOME_LEVEL_FORMAT");
		storePriceFormat = TextManager.Instance.Get("SHOP_STORE_PRICE_FORMAT");

		UpdateIncome();

		// Store labels start at price zero until UpdateIncome finds real prices.
		chargeLevelUpButton.SetLabelText(string.Format(storePriceFormat, 0));
		chargeLevel3UpAndFeverButton.SetLabelText(string.Format(storePriceFormat, 0));
		chargeLevelUpButton.gameObject.SetActive(false);
		chargeLevel3UpAndFeverButton.gameObject.SetActive(false);
		lv3UpAndFeverDescription.gameObject.SetActive(false);
	}

	public void UpdateIncome() {
		level.text = string.Format(levelFormat, Cashier.Instance.IncomeLevel);
		income.text = GameStringUtil.ShortValue(Cashier.Instance.Income, 1, true);
		var value = Shop.Instance.GetIncomeLevelUpCost();
		cost.text = GameStringUtil.ShortValue(value, 1, true);

		if (Purchaser.Instance.IsInitialized()) {
			var price = Purchaser.Instance.GetPrice("get_money_up01");
			// A price of zero or less leaves both the zero-price label and the button's disabled
			// state as they were.
			if (price > 0) {
				chargeLevelUpButton.SetLabelText(string.Format(storePriceFormat, price));
				chargeLevelUpButton.Disabled = false;
			}

			price = Purchaser.Instance.GetPrice("get_money_up_and_fever01");
			if (price > 0) {
				chargeLevel3UpAndFeverButton.SetLabelText(string.Format(storePriceFormat, price));
				chargeLevel3UpAndFeverButton.Disabled = false;
			}

			chargeLevelUpButton.gameObject.SetActive(true);
			chargeLevel3UpAndFeverButton.gameObject.SetActive(true);
			lv3UpAndFeverDescription.gameObject.SetActive(true);
		}

		if (Cashier.Instance.IsIncomeLevelMax()) {
			ShowLevelMax();
			buyButton.Disabled = true;
			chargeLevelUpButton.Disabled = true;
			chargeLevel3UpAndFeverButton.Disabled = true;
		} else {
			// The triple level-up is blocked when it would pass level 999. At level 997, 997 + 3 =
			// 1000 disables it, while at 996, 996 + 3 = 999 still allows it.
			if ((Cashier.Instance.IncomeLevel + 3) > 999) {
				chargeLevel3UpAndFeverButton.Disabled = true;
			}

			buyButton.Disabled = value > Cashier.Instance.Money;
		}
	}

}
