/*
 * Detail panel for one collection item, driven by CollectionItems events. Selecting an item fills
 * the attack and count text and picks an owned or not-owned layout; buying switches it to the
 * owned layout. Initialize must run before any event so the price format is loaded and the
 * listeners are attached. For an unowned item, the buy button appears only when the item has a
 * positive good id and the shop returns a positive price.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class CollectionItemDetail : MonoBehaviour
{
    [SerializeField]
    private Text attack;

    [SerializeField]
    private Text text;

    [SerializeField]
    private Text count;

    [SerializeField]
    private TextButton buyButton;

    private string storePriceFormat;

    public void Initialize()
    {
        // Cached once; the buy label is rebuilt from this format with each price.
        storePriceFormat = TextManager.Instance.Get("SHOP_STORE_PRICE_FORMAT");

        // The button starts hidden with a zero price until an unowned item is selected.
        buyButton.SetLabelText(string.Format(storePriceFormat, 0));
        buyButton.gameObject.SetActive(false);

        CollectionItems.Instance.AddListener("select_item", OnSelectItem);
        CollectionItems.Instance.AddListener("buy_item", OnBuyItem);
    }

    private void OnDestroy()
    {
        // CollectionItems outlives this object, so its listeners come off with it.
        CollectionItems.Instance.RemoveListener("select_item", OnSelectItem);
        CollectionItems.Instance.RemoveListener("buy_item", OnBuyItem);
    }

    private void OnSelectItem(Generic.Events.IEvent e)
    {
        var ce = e as CollectionItemEvent;
        CollectionItemData data = ce.Data.CollectionItemData;

        attack.text = string.Format(TextManager.Instance.Get("COLLECTION_ITEM_DETAIL_ATTACK_FORMAT"), data.Value);
        count.text = string.Format(TextManager.Instance.Get("COLLECTION_ITEM_DETAIL_COUNT_FORMAT"), data.Count);

        // A count of zero or below counts as not owned. For example, count 0 with GoodId 5 and a
        // store price of 120 shows the buy button labelled with 120.
        if (data.Count <= 0)
        {
            SetNotHaveState(data);
        }
        else
        {
            SetHaveState(data);
        }
        Show();
    }

    private void SetNotHaveState(CollectionItemData data)
    {
        // A good id of 0 or below means there is no store product, so the button stays hidden and
        // no price is fetched.
        bool canBuy = data.GoodId > 0;
        buyButton.gameObject.SetActive(canBuy);
        if (canBuy)
        {
            decimal price = Shop.Instance.GetStorePrice(data.GoodId);
            if (price > 0)
            {
                buyButton.SetLabelText(string.Format(storePriceFormat, price));
                buyButton.gameObject.SetActive(true);
            }
            else
            {
                // 金額を取得できていない場合は購入できない
                buyButton.gameObject.SetActive(false);
            }
        }
        text.text = TextManager.Instance.Get(data.DescriptionKey);
    }

    private void SetHaveState(CollectionItemData data)
    {
        buyButton.gameObject.SetActive(false);
        // The count is refreshed here as well because OnBuyItem reaches this method without going
        // through OnSelectItem.
        count.text = string.Format(TextManager.Instance.Get("COLLECTION_ITEM_DETAIL_COUNT_FORMAT"), data.Count);
        text.text = TextManager.Instance.Get(data.HaveDescriptionKey);
    }

    private void OnBuyItem(Generic.Events.IEvent e)
    {
        // Switches straight to the owned layout using the item data carried by the buy event.
        var ce = e as CollectionItemEvent;
        CollectionItemData data = ce.Data.CollectionItemData;
        SetHaveState(data);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
