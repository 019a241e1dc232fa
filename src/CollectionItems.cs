using Game.Data;
using Generic.Events;
using System.Collections.Generic;

/// <summary>
/// Lazy singleton for the selected boss's collectibles and for buying them.
/// </summary>
public class CollectionItems : EventDispatcher, IInitialize
{
	private static CollectionItems instance;
    private int selectBossId;
    private string selectBossName;
	private Dictionary<int, CollectionItemData> selectBossIteme;
	private int maxCount;
	private CollectionItemData selectItem;
    private bool processing;

    public CollectionItems()
	{
	}

	public int SelectBossId
	{
		get { return selectBossId; }
	}

	public string SelectBossName
	{
		get { return selectBossName; }
	}

	public static CollectionItems Instance {
		get { 
			if(instance == null) {
				instance = new CollectionItems();
			}
			return instance; 
		}
	}

	public int MaxKindCount
	{
		get {
			// Cached after the first non-zero count.
			if (maxCount <= 0) {
				MasterCollectionItem master = MasterDataManager.Instance.Get<MasterCollectionItem> ();
				maxCount = master.Count;
			}
			return maxCount; 
		}
	}

    public void SetDefaultSelect()
    {
        // Boss 13 is the default selection.
        SelectBoss(13);
    }

	public void SelectBoss(int bossId)
	{
		selectBossId = bossId;
		MasterBoss masterBoss = MasterDataManager.Instance.Get<MasterBoss> ();
		MasterBossDto masterBossDto = masterBoss.Get (bossId);
        selectBossName = TextManager.Instance.Get(masterBossDto.nameKey);
		// Keyed by the item's display number; a duplicate number overwrites the earlier entry.
		selectBossIteme = new Dictionary<int, CollectionItemData> ();

		MasterBossCollectionItem masterBossCollectionItem = MasterDataManager.Instance.Get<MasterBossCollectionItem> ();
		List<MasterBossCollectionItemDto> masterBossCollectionItemDtos = masterBossCollectionItem.GetList (selectBossId);
		MasterCollectionItem masterCollectionItem = MasterDataManager.Instance.Get<MasterCollectionItem> ();
		foreach (MasterBossCollectionItemDto masterBossCollectionItemDto in masterBossCollectionItemDtos) {
			MasterCollectionItemDto masterCollectionDto = masterCollectionItem.Get (masterBossCollectionItemDto.collectionItemId);
			UserCollectionItemData userCollectionItemData = User.Instance.GetCollectionItemData(masterBossCollectionItemDto.collectionItemId);
			selectBossIteme [masterBossCollectionItemDto.number] = new CollectionItemData(masterCollectionDto, masterBossCollectionItemDto, userCollectionItemData);
		}

		DispatchEvent(new CollectionItemEvent(CollectionItemEvent.SELECT_BOSS));
	}

	public CollectionItemData GetCollectionItemData(int number)
	{
		// Throws KeyNotFoundException for an unknown number; SelectItem checks the key first.
		return selectBossIteme [number];
	}

	public void SelectItem(int number)
	{
		if (!selectBossIteme.ContainsKey (number)) 
		{
			UnityEngine.Debug.LogError("存在しない selectBossIteme key=" + number);
			return;
		}

		selectItem = selectBossIteme [number];
		CollectionItemEventData ed = new CollectionItemEventData (selectItem);
		DispatchEvent(new CollectionItemEvent(CollectionItemEvent.SELECT_ITEM, ed));
	}

    public void BuySelectItem()
    {
        if(selectItem == null)
        {
            UnityEngine.Debug.Log("selectItem is null.");
            return;
        }

        // Blocks a second purchase until a result callback clears the flag.
        if(processing)
        {
            return;
        }
        processing = true;

        MasterGoods master = MasterDataManager.Instance.Get<MasterGoods>();
        MasterGoodsDto dto = master.Get(selectItem.GoodId);
        Purchaser.Instance.AddListener(PurchaseEvent.SUCCESS, OnPurchaseSuccess);
        Purchaser.Instance.AddListener(PurchaseEvent.CANCEL, OnPurchaseCancel);
        Purchaser.Instance.AddListener(PurchaseEvent.FAILD, OnPurchaseFaild);
        Purchaser.Instance.Buy(dto.storeItemId);
    }

    private void OnPurchaseSuccess(IEvent e)
    {
        // RemoveAllListeners clears every listener on the shared Purchaser, not just this class's
        // three.
        Purchaser.Instance.RemoveAllListeners();
        PurchaseEvent pe = e as PurchaseEvent;
        MasterGoods masterGoods = MasterDataManager.Instance.Get<MasterGoods>();
        // The item granted is looked up from the purchased product id, not from selectItem.
        MasterGoodsDto goodsDto = masterGoods.GetFromProductId(pe.ProductId);
        MasterCollectionItem master = MasterDataManager.Instance.Get<MasterCollectionItem>();
        MasterCollectionItemDto dto = master.GetFromGoodsId(goodsDto.id);
        User.Instance.AddCollectionItem(dto.id);
        User.Instance.Save();
        CollectionItemEventData ed = new CollectionItemEventData(selectItem);
        DispatchEvent(new CollectionItemEvent(CollectionItemEvent.BUY_ITEM, ed));
        processing = false;
    }

    private void OnPurchaseCancel<PurchaseEvent>(PurchaseEvent e)
    {
        Purchaser.Instance.RemoveAllListeners();
        processing = false;
    }

    private void OnPurchaseFaild<PurchaseEvent>(PurchaseEvent e)
    {
        Purchaser.Instance.RemoveAllListeners();
        DispatchEvent(new ShopEvent(ShopEvent.BUY_FAILD));
        processing = false;
    }
}
