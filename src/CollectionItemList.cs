/*
 * Item list window for the boss selected in CollectionItems. Initialize numbers the Inspector-set
 * entries from 1, sets up the detail panel and listens for purchases. Show refreshes each entry's
 * owned tint, the boss icon and the title, then hides the detail panel until an item is picked.
 * After a purchase, every entry re-reads its data so the bought one is no longer tinted as
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;


using System.Collections.Generic;
using UnityEngine.EventSystems;

public class CollectionItemList : MonoBehaviour
{
    [SerializeField]
    private TextButton returnButton;

    [SerializeField]
    private Image bossIcon;

    [SerializeField]
    private CollectionItemDetail detail;

    [SerializeField]
    private Text windowTitle;

    [SerializeField]
    private Text message;

    [SerializeField]
    private List<CollectionItemListItem> list;

    private string windowTitleFormat;

    public void Initialize()
    {
        // The detail panel is initialized here because it attaches its own listeners and loads its
        // price format, and Show depends on both.
        detail.Initialize();

        // Entry numbers follow list order, so the first entry is item 1 and keys its category
        // label and data lookup by that number.
        int i = 1;
        foreach (CollectionItemListItem item in list)
        {
            item.SetNumber(i);
            i++;
        }

        windowTitleFormat = TextManager.Instance.Get("COLLECTION_ITEM_WINDOW_TITLE_FORMAT");
        message.text = TextManager.Instance.Get("COLLECTION_MESSAGE_ITEM_LIST");

        CollectionItems.Instance.AddListener("buy_item", OnBuyItem);
    }

    private void OnDestroy()
    {
        // CollectionItems outlives this object, so its listener comes off with it.
        CollectionItems.Instance.RemoveListener("buy_item", OnBuyItem);
    }

    public void Show()
    {
        // The return button appears only when Stage.Instance.IsEndress() is true.
        returnButton.gameObject.SetActive(Stage.Instance.IsEndress());

        foreach (CollectionItemListItem item in list)
        {
            item.ApplyData();
        }

        // Uses the same path as the boss list, so a selected boss id of 3 loads
        // Images/BossIcon/IconChara003.
        bossIcon.sprite = Resources.Load<Sprite>(
            string.Format("Images/BossIcon/IconChara{0:D3}", CollectionItems.Instance.SelectBossId)
        );

        windowTitle.text = string.Format(windowTitleFormat, CollectionItems.Instance.SelectBossName);
        // The message is shown again on each Show and the detail panel is hidden, so reopening the
        // window starts without a selected item.
        message.gameObject.SetActive(true);
        detail.Hide();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void HideMessage()
    {
        message.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes every entry rather than only the bought one, since the event is not inspected
    /// here.
    /// </summary>
    private void OnBuyItem(Generic.Events.IEvent e)
    {
        foreach (CollectionItemListItem item in list)
        {
            item.ApplyData();
        }
    }
}
