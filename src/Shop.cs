using Game.Data;
using Generic.Events;

/// <summary>
/// Lazy singleton for the shop: Buy takes a MasterGoods id (1 to 7), pays for it with money or
/// through the store, uses its item at once and dispatches "buy".
/// </summary>
public class Shop : EventDispatcher
{
	private static Shop instance;
	private BaseItem immediateUseItem;
	private bool processing;

	public Shop()
	{
	}

	public static Shop Instance {
		get {
			if(instance == null) {
				instance = new Shop();
			}
			return instance;
		}
	}

	/// <summary>
	/// The item used by the last purchase.
	/// </summary>
	public BaseItem ImmediateUseItem
	{
		get { return immediateUseItem; }
	}

	/// <summary>
	/// Goods without a store id are paid with money, the others through the store.
	/// </summary>
	public void Buy(int id)
	{
		MasterGoods master = MasterDataManager.Instance.Get<MasterGoods>();
		MasterGoodsDto dto = master.Get(id);

		if (string.IsNullOrEmpty(dto.storeItemId))
		{
			// Too little money buys nothing.
			long cost = GetLevelUpCost(dto.itemId);
			if (cost > Cashier.Instance.Money)
			{
				return;
			}

			Cashier.Instance.ReduceMoney(cost);
			Cashier.Instance.Save();
			Use(dto.itemId);
			return;
		}

		// Blocks a second purchase until a result callback clears the flag.
		if (processing)
		{
			return;
		}
		processing = true;

		Purchaser.Instance.AddListener(PurchaseEvent.SUCCESS, OnPurchaseSuccess);
		Purchaser.Instance.AddListener(PurchaseEvent.CANCEL, OnPurchaseCancel);
		Purchaser.Instance.AddListener(PurchaseEvent.FAILD, OnPurchaseFaild);
		Purchaser.Instance.Buy(dto.storeItemId);
	}

	private void OnPurchaseSuccess(IEvent e)
	{
		Purchaser.Instance.RemoveAllListeners();
		processing = false;
		PurchaseEvent pe = e as PurchaseEvent;
		MasterGoods master = MasterDataManager.Instance.Get<MasterGoods>();
		MasterGoodsDto dto = master.GetFromProductId(pe.ProductId);
		Use(dto.itemId);
	}

	private void OnPurchaseCancel(IEvent e)
	{
		// A purchase the user cancelled is not an error.
		Purchaser.Instance.RemoveAllListeners();
		processing = false;
	}

	private void OnPurchaseFaild(IEvent e)
	{
		Purchaser.Instance.RemoveAllListeners();
		processing = false;
		DispatchEvent(new ShopEvent(ShopEvent.BUY_FAILD));
		Alert.Open(TextManager.Instance.Get("MESSAGE_PURCHASE_FAILD"));
	}

	private void Use(int itemId)
	{
		immediateUseItem = ItemFactory.Create(itemId);
		immediateUseItem.Use();
		DispatchEvent(new ShopEvent(ShopEvent.BUY));
	}

	/// <summary>
	/// Costs by item id: 1 attack, 2 power limit, 3 income, 4 fever time.
	/// </summary>
	private long GetLevelUpCost(int itemId)
	{
		if (itemId == 1)
		{
			return GetAttackLevelUpCost();
		}
		else if (itemId == 2)
		{
			return GetPowerLimitLevelUpCost();
		}
		else if (itemId == 3)
		{
			return GetIncomeLevelUpCost();
		}
		return GetFeverTimeLimitLevelUpCost();
	}

	/// <summary>
	/// Each level's row holds the cost of raising it to the next level.
	/// </summary>
	public long GetAttackLevelUpCost()
	{
		return Finisher.Instance.GetAttackLevelUpCost(Finisher.Instance.AttackLevel);
	}

	public long GetPowerLimitLevelUpCost()
	{
		return Finisher.Instance.GetPowerLimitLevelUpCost(Finisher.Instance.PowerLevel);
	}

	public long GetIncomeLevelUpCost()
	{
		return Cashier.Instance.GetIncomeLevelUpCost(Cashier.Instance.IncomeLevel);
	}

	public long GetFeverTimeLimitLevelUpCost()
	{
		return Fever.Instance.GetFeverTimeLimitLevelUpCost(Fever.Instance.FeverTimeLevel);
	}

	/// <summary>
	/// The store price of a goods row; 0 while the store is not initialized.
	/// </summary>
	public decimal GetStorePrice(int goodsId)
	{
		if (!Purchaser.Instance.IsInitialized())
		{
			return 0;
		}

		MasterGoods master = MasterDataManager.Instance.Get<MasterGoods>();
		MasterGoodsDto dto = master.Get(goodsId);
		return Purchaser.Instance.GetPrice(dto.storeItemId);
	}

	/// <summary>
	/// The shop hero's line for the item just used.
	/// </summary>
	public string GetMessage()
	{
		string key = TextKey.SHOP_HERO_MESSAGE_DEFAULT;
		if (immediateUseItem is ItemAttackLevelUp)
		{
			key = TextKey.SHOP_HERO_MESSAGE_ATTACK_LEVEL_UP;
		}
		else if (immediateUseItem is ItemPowerLimitLevelUp)
		{
			key = TextKey.SHOP_HERO_MESSAGE_POWER_LIMIT_LEVEL_UP;
		}
		else if (immediateUseItem is ItemFeverTimeLevelUp)
		{
			key = TextKey.SHOP_HERO_MESSAGE_FEVER_TIME_LEVEL_UP;
		}
		else if (immediateUseItem.IsFever())
		{
			key = TextKey.SHOP_HERO_MESSAGE_FEVER_MAX;
		}
		else if (immediateUseItem is ItemIncomeLevelUp)
		{
			key = TextKey.SHOP_HERO_MESSAGE_INCOME_LEVEL_UP;
		}
		return TextManager.Instance.Get(key);
	}
}
