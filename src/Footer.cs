/*
 * Bottom menu bar: ShowHome, ShowShop and ShowCollectionItem switch which navigation buttons are
 * visible for the current screen, and the collection button is offered only after the first round.
 * It also spawns attack-up value popups on the collection button and turns input on or off through
 * its canvas group.
 */
using UnityEngine;
using UnityEngine.UI;

public class Footer : BaseUIBehaviour, IInitialize {

	[SerializeField]
	private GameObject menu;

	[SerializeField]
	private ImageButton homeButton;

	[SerializeField]
	private ImageButton shopButton;

	[SerializeField]
	private ImageButton shopButton2;

	[SerializeField]
	private ImageButton collectionItemButton;

	[SerializeField]
	private GameObject upValuePrefab;

	[SerializeField]
	private CanvasGroup canvasGroup;

	private string upAttackValueFormat;

	private const float FIRST_BUTTON_X = -180;
	private const float SECOND_BUTTON_X = -40;

	public void Initialize() {
		this.upAttackValueFormat = TextManager.Instance.Get("COLLECTION_ITEM_DETAIL_ATTACK_FORMAT");

		// The shop button stays disabled until tutorial step 4 is complete, and all footer input
		// is off until EnableInput is called.
		this.shopButton.Disabled = !Tutorial.Instance.IsComplete(4);
		this.DisableInput();
	}

	public void Show() {
		base.gameObject.SetActive(true);
		this.collectionItemButton.gameObject.SetActive(!Stage.Instance.IsFirstRound());
	}

	public void Hide() {
		base.gameObject.SetActive(false);
	}

	public void DisableStage() {
	}

	public void ShowShop() {
		this.homeButton.gameObject.SetActive(true);
		this.shopButton.gameObject.SetActive(false);
		this.shopButton2.gameObject.SetActive(false);

		// On the first round the collection button is left in whatever state it already had.
		if(!Stage.Instance.IsFirstRound()) {
			this.collectionItemButton.gameObject.SetActive(true);
		}
	}

	public void ShowCollectionItem() {
		this.homeButton.gameObject.SetActive(true);
		this.shopButton.gameObject.SetActive(false);
		// On the collection screen the second shop button takes the place of the collection
		// button.
		this.shopButton2.gameObject.SetActive(true);
		this.collectionItemButton.gameObject.SetActive(false);
	}

	public void ShowHome() {
		this.homeButton.gameObject.SetActive(false);
		this.shopButton.gameObject.SetActive(true);
		this.shopButton2.gameObject.SetActive(false);

		if(!Stage.Instance.IsFirstRound()) {
			this.collectionItemButton.gameObject.SetActive(true);
		}
	}

	public void AddUpAttackValue(GameObject instanse) {
		instanse.transform.SetParent(this.collectionItemButton.transform, false);
	}

	public void ShowUpAttackValue(long value, Vector3 position) {
		var instance = Instantiate(this.upValuePrefab);
		instance.transform.position = position;
		// The parent is set without keeping world position, so the given position ends up as an
		// offset from the collection button.
		instance.transform.SetParent(this.collectionItemButton.transform, false);

		UpAttackValue item = instance.GetComponent<UpAttackValue>();
		item.SetText(string.Format(this.upAttackValueFormat, value));
		item.Show();
	}

	public void DisableInput() {
		this.canvasGroup.blocksRaycasts = false;
	}

	public void EnableInput() {
		this.canvasGroup.blocksRaycasts = true;
	}

	public enum FoooterButtonIndex {
		First,
		Second,
	}
}
