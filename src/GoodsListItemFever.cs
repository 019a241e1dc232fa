/*
 * Store-purchase row for fever. Initialize hides it behind a zero-price label, and UpdateFever
 * shows it once the purchaser is initialized. The label is replaced only when a positive "fever"
 * price comes back.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsListItemFever : BaseGoodsListItem {
	[SerializeField] TextButton chageBuyButton;

	string storePriceFormat;

	public GoodsListItemFever() {
	}

	public override void Initialize() {
		storePriceFormat = TextManager.Instance.Get("SHOP_STORE_PRICE_FORMAT");

		chageBuyButton.SetLabelText(string.Format(storePriceFormat, 0));

		gameObject.SetActive(false);
	}

	public void UpdateFever() {
		if (Purchaser.Instance.IsInitialized()) {
			var price = Purchaser.Instance.GetPrice("fever");
			if (price > 0) {
				chageBuyButton.SetLabelText(string.Format(storePriceFormat, price));
			}
			gameObject.SetActive(true);
		}
	}

}
