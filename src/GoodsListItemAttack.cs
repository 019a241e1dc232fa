/*
 * Shop row for the finisher attack upgrade. Initialize loads the level format before the first
 * UpdateAttack, which can run again after any purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsListItemAttack : BaseGoodsListItem {
	[SerializeField] Text    cost;
	[SerializeField] Text    level;
	[SerializeField] Text    attack;
	[SerializeField] TextButton buyButton;

	string levelFormat;

	public GoodsListItemAttack() {
	}

	public override void Initialize() {
		levelFormat = TextManager.Instance.Get("SHOP_ATTACK_LEVEL_FORMAT");

		UpdateAttack();
	}

	public void UpdateAttack() {
		level.text = string.Format(levelFormat, Finisher.Instance.AttackLevel);
		attack.text = GameStringUtil.ShortValue(Finisher.Instance.Attack, 1, true);
		var value = Shop.Instance.GetAttackLevelUpCost();
		cost.text = GameStringUtil.ShortValue(value, 1, true);

		if (Finisher.Instance.IsAttackLevelMax()) {
			ShowLevelMax();
			buyButton.Disabled = true;
		} else {
			// Buy is enabled only while the cost is at most the current money. At max level it is
			// disabled regardless.
			buyButton.Disabled = value > Cashier.Instance.Money;
		}
	}

}
