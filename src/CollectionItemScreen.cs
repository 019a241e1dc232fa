/*
 * Shows the collection screen: an owned/total count, a boss list and an item list that swap in
 * place. Changes in CollectionItems reach it as "select_boss", "select_item" and "buy_item" events
 * registered in Initialize and removed in OnDestroy; selecting a boss switches to the item list,
 * and a purchase refreshes the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionItemScreen : BaseScreen, IInitialize {

	[SerializeField]
	private TextInitializer textInitializer;

	[SerializeField]
	private Text count;

	[SerializeField]
	private Text message;

	[SerializeField]
	private CollectionItemBossList bossList;

	[SerializeField]
	private CollectionItemList collectionItemList;

	[SerializeField]
	private ImageButton chearemButton;

	public override void Initialize() {
		this.textInitializer.Initialize();
		this.bossList.Initialize();
		this.collectionItemList.Initialize();

		CollectionItems.Instance.AddListener("select_boss", this.OnSelectBoss);
		CollectionItems.Instance.AddListener("select_item", this.OnSelectItem);
		CollectionItems.Instance.AddListener("buy_item", this.OnBuyItem);
	}

	private void OnDestroy() {
		// CollectionItems outlives this object, so its listeners come off with it.
		CollectionItems.Instance.RemoveListener("select_boss", this.OnSelectBoss);
		CollectionItems.Instance.RemoveListener("select_item", this.OnSelectItem);
		CollectionItems.Instance.RemoveListener("buy_item", this.OnBuyItem);
	}

	private void OnSelectBoss(Generic.Events.IEvent e) {
		this.ShowItemList();
	}

	private void OnSelectItem(Generic.Events.IEvent e) {
		this.collectionItemList.HideMessage();
	}

	private void OnBuyItem(Generic.Events.IEvent e) {
		this.UpdateCount();
	}

	/// <summary>
	/// Show this screen.
	/// </summary>
	public override void Show() {
		if(NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Hide();
		}

		this.UpdateCount();
		this.message.gameObject.SetActive(true);

		// In endless mode the screen opens on the boss list; otherwise CollectionItems picks its
		// default selection and the boss list is left as it was.
		if(Stage.Instance.IsEndress()) {
			this.ShowBossList();
		} else {
			CollectionItems.Instance.SetDefaultSelect();
		}

		// chearemButton is visible only when Stage reports endless mode.
		this.chearemButton.gameObject.SetActive(Stage.Instance.IsEndress());

		// Any running max-damage or item-get effect is stopped before the screen appears.
		HomeSceneScreenManager.Instance.GetEffect<UpdateMaxDamgeEffect>().End();
		HomeSceneScreenManager.Instance.GetEffect<CollectionItemGetEffect>().End();

		this.gameObject.SetActive(true);
	}

	private void UpdateCount() {
		// Shows owned kinds over all kinds, for example 12 owned of 40 gives "12/40".
		this.count.text = string.Format("{0}/{1}", User.Instance.CollectionItemCount, CollectionItems.Instance.MaxKindCount);
	}

	private void ShowBossList() {
		this.message.gameObject.SetActive(true);
		this.message.text = TextManager.Instance.Get("COLLECTION_MESSAGE_BOSS_LIST");
		this.bossList.Show();
		this.collectionItemList.Hide();
	}

	private void ShowItemList() {
		this.bossList.Hide();
		this.collectionItemList.Show();
	}

	/// <summary>
	/// Hide this screen.
	/// </summary>
	public void Hide() {
		this.gameObject.SetActive(false);
	}

	public void OnLineButtonClick() {
		Share.LineCollectionItem();
	}

	public void OnTwitterButtonClick() {
		Share.TwitterCollectionItem();
	}

	/// <summary>
	/// Returning from the item list goes back to the boss list with its prompt message.
	/// </summary>
	public void OnReturnButtonClick() {
		this.collectionItemList.Hide();
		this.ShowBossList();
	}

	public void OnBuyButtonClick() {
		CollectionItems.Instance.BuySelectItem();
	}
}
