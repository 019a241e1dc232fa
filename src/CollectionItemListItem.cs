/*
 * One item slot. SetNumber fixes its number and category label. ApplyData tints it white when
 * CollectionItems reports a positive count and with the disabled color otherwise. A click selects
 * the item by number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CollectionItemListItem : MonoBehaviour, IPointerClickHandler
{
    private const int DISABLED_COLOR = 0x808080;

    [SerializeField]
    private Image image;

    [SerializeField]
    private Text category;

    private int number;
    public int Number
    {
        get
        {
            return number;
        }
    }
    public void SetNumber(int value)
    {
        number = value;
        // Two-digit key, so number 4 reads COLLECTION_ITEM_CATEGORY04.
        category.text = TextManager.Instance.Get(string.Format("COLLECTION_ITEM_CATEGORY{0:D2}", value));
    }

    public void ApplyData()
    {
        // Reads the data by the number from SetNumber, so SetNumber must run first.
        Game.Data.CollectionItemData data = CollectionItems.Instance.GetCollectionItemData(number);
        image.color = data.Count > 0 ? Color.white : ColorUtil.Create(DISABLED_COLOR);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("OnPointerClick");
        CollectionItems.Instance.SelectItem(number);
    }
}
