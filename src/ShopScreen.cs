/*
 * Shop screen that holds five goods rows. Initialize sets up every row and subscribes to Shop's
 * buy event. Show completes tutorial 4, hides the native ad, resets the message and refreshes all
 * rows before appearing. The buttons call Shop.Buy, and the resulting buy event refreshes the
 * money, rows and message, playing the level-up animation when the bought item levelled up.
 */
using Events = Generic.Events;

using UnityEngine;
using UnityEngine.UI;

public class ShopScreen : BaseScreen, IInitialize {
	[SerializeField] TextInitializer           textInitializer;
	[SerializeField] Text                      income;
	[SerializeField] GoodsListItemAttack       goodsAttack;
	[SerializeField] GoodsListItemPowerLimit   goodsPowerLimit;
	[SerializeField] GoodsListItemFeverTime    goodsFeverTime;
	[SerializeField] GoodsListItemIncome       goodIncome;
	[SerializeField] GoodsListItemFever        goodsFever;
	[SerializeField] GameObject                review;
	[SerializeField] Animator                  levelUp;
	[SerializeField] Text                      message;
	[SerializeField] GameObject                shopRoot;
	[SerializeField] ImageButton               chearemButton;

	public ShopScreen() {
	}

	public override void Initialize() {
		textInitializer.Initialize();

		goodsAttack.Initialize();
		goodsPowerLimit.Initialize();
		goodsFeverTime.Initialize();
		goodIncome.Initialize();
		goodsFever.Initialize();

		Shop.Instance.AddListener("buy", OnBuy);
	}

	private void OnDestroy() {
		// Shop outlives this object, so its listener comes off with it.
		Shop.Instance.RemoveListener("buy", OnBuy);
	}

	public override void Show() {
		// Reaching the shop completes tutorial step 4.
		if (Tutorial.Instance.TutorialId == 4) {
			Tutorial.Instance.Complete();
		}

		if (NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Hide();
		}

		levelUp.gameObject.SetActive(false);

		message.text = TextManager.Instance.Get("SHOP_HERO_MESSAGE_DEFAULT");

		UpdateContents();

		var updateMaxDamgeEffect = HomeSceneScreenManager.Instance.GetEffect<UpdateMaxDamgeEffect>();
		updateMaxDamgeEffect.End();

		var collectionItemGetEffect = HomeSceneScreenManager.Instance.GetEffect<CollectionItemGetEffect>();
		collectionItemGetEffect.End();

		gameObject.SetActive(true);
		shopRoot.SetActive(true);
	}

	public void UpdateContents() {
		UpdateMoney();

		goodsAttack.UpdateAttack();
		goodsPowerLimit.UpdatePowerLimit();
		goodsFeverTime.UpdateFeverTimeLimit();
		goodIncome.UpdateIncome();
		goodsFever.UpdateFever();

		// The review row shows until the review reward is received. After that, the chearem button
		// appears only when Stage.IsEndress() is true.
		var isReviewed = User.Instance.IsRecevedReviewComplete();
		review.gameObject.SetActive(!isReviewed);
		chearemButton.gameObject.SetActive(Stage.Instance.IsEndress() && isReviewed);
	}

	void UpdateMoney() {
		textInitializer.SetFormatText("SHOP_HEADER_MONEY_FORMAT", GameStringUtil.ShortValue(Cashier.Instance.Money, 1, true));
	}

	public void Hide() {
		gameObject.SetActive(false);
		shopRoot.SetActive(false);
	}

	bool IsEnable() {
		return gameObject.activeSelf;
	}

	public void OnAttackLevelUpButtonClick() {
		// Item ids sent to Shop.Buy: 1 attack, 2 power limit, 3 income, 4 fever time, 5 store
		// income level-up, 6 store fever, 7 store triple level-up with fever.
		Shop.Instance.Buy(1);
	}

	public void OnPowerLimitLevelUpButtonClick() {
		Shop.Instance.Buy(2);
	}

	public void OnIncomeLevelUpButtonClick() {
		Shop.Instance.Buy(3);
	}

	public void OnFeverLimitTimeLevellUpButtonClick() {
		Shop.Instance.Buy(4);
	}

	public void OnChargeIncomeLevelUpButtonClick() {
		Shop.Instance.Buy(5);
	}

	public void OnChargeFeverButtonClick() {
		// Fever can be bought only while Fever.IsWaiting() is true. Otherwise an alert opens and
		// no purchase is made.
		if (!Fever.Instance.IsWaiting()) {
			Alert.Open(TextManager.Instance.Get("MESSAGE_NOT_BUY_FEVER_READY"));
			return;
		}

		Shop.Instance.Buy(6);
	}

	public void OnChargeIncomeLevel3UpAndFeverButtonClick() {
		if (!Fever.Instance.IsWaiting()) {
			Alert.Open(TextManager.Instance.Get("MESSAGE_NOT_BUY_FEVER_READY"));
			return;
		}

		Shop.Instance.Buy(7);
	}

	private void OnBuy(Events.IEvent e) {
		// Rows are refreshed before the level-up check, so the new level, cost and money show
		// together with the animation.
		UpdateContents();

		if (Shop.Instance.ImmediateUseItem.IsLevelUp()) {
			levelUp.gameObject.SetActive(true);
			levelUp.Play("Powerup002@Text");
			SE.Play("Sound/SE/Se018", true);
			SE.Play("Sound/SE/Se020", true);
		} else {
			levelUp.gameObject.SetActive(false);
		}

		message.text = Shop.Instance.GetMessage();
	}

	public void OnClickReviewButton() {
		// The review is also gated on Fever.IsWaiting(). After it runs, the chearem button follows
		// only Stage.IsEndress(), without waiting for User to record the review.
		if (!Fever.Instance.IsWaiting()) {
			Alert.Open(TextManager.Instance.Get("SHOP_NOT_REVIEW_MESSAGE"));
			return;
		}

		Review.Instance.Execute();

		review.SetActive(false);
		chearemButton.gameObject.SetActive(Stage.Instance.IsEndress());
	}
}
