/*
 * Runs the battle screen. Initialize subscribes to the game singletons; Show refreshes the display
 * and fades in, and the end of the fade calls Stage.Begin. Stage's play_start_effect and
 * begin_battle events then set off the start effect, music, input and timers, while record, boss
 * and cashier events keep the header current. On complete, input and timers stop, and ResultScreen
 * appears after the boss-death effect. The footer handlers swap the stage view with the shop and
 * collection screens.
 */
using UnityEngine;
using Generic.Events;
using Game.Data;
using DG.Tweening;

public class StageScreen : BaseScreen, IInitialize {

	[SerializeField]
	TextInitializer textInitializer;

	[SerializeField]
	GameObject header;

	[SerializeField]
	GameObject footer;

	[SerializeField]
	UnityEngine.UI.Text bossName;

	[SerializeField]
	UnityEngine.UI.Text bossLevel;

	[SerializeField]
	BossLifeGauge bossLifeGauge;

	[SerializeField]
	EnemyEntryTimer enemyEntryTimer;

	[SerializeField]
	DataSaveTimer dataSaveTimer;

	[SerializeField]
	FooterMoney money;

	[SerializeField]
	FeverButton feverButton;

	[SerializeField]
	ReadyGo readyGo;

	[SerializeField]
	NativeAdvertisement nativeAdvertisement;

	[SerializeField]
	CanvasGroup canvasGroup;

	[SerializeField]
	AttackInputArea attackInputArea;

	/// <summary>
	/// OnDestroy removes these same ten listeners, so any listener added here must also be removed
	/// there.
	/// </summary>
	public override void Initialize() {
		textInitializer.Initialize();

		money.Initialize();
		feverButton.UpdateButton();

		Stage.Instance.AddListener("play_start_effect", OnPlayStartEffect);
		Stage.Instance.AddListener("begin_battle", OnBeginBattle);
		Stage.Instance.AddListener("complete", OnStageComplete);

		Record.Instance.AddListener("update_enemy_killcount", OnUpdateEnemyKillCount);
		Record.Instance.AddListener("update_max_damage", OnUpdateMaxDamage);

		Finisher.Instance.AddListener("hit", OnFinisherHit);
		Fever.Instance.AddListener("start", OnFeverStart);
		Fever.Instance.AddListener("end", OnFeverEnd);
		Boss.Instance.AddListener(BossEvent.UPDATE_HITPONT, OnUpdateHitpoint);
		Cashier.Instance.AddListener(CashierEvent.UPDATE, OnCashierUpdate);
	}

	private void OnDestroy() {
		// Stage, Record, Finisher, Fever, Boss and Cashier outlive this object, so its listeners come
		// off with it.
		Stage.Instance.RemoveListener("play_start_effect", OnPlayStartEffect);
		Stage.Instance.RemoveListener("begin_battle", OnBeginBattle);
		Stage.Instance.RemoveListener("complete", OnStageComplete);
		Record.Instance.RemoveListener("update_enemy_killcount", OnUpdateEnemyKillCount);
		Record.Instance.RemoveListener("update_max_damage", OnUpdateMaxDamage);
		Finisher.Instance.RemoveListener("hit", OnFinisherHit);
		Fever.Instance.RemoveListener("start", OnFeverStart);
		Fever.Instance.RemoveListener("end", OnFeverEnd);
		Boss.Instance.RemoveListener(BossEvent.UPDATE_HITPONT, OnUpdateHitpoint);
		Cashier.Instance.RemoveListener(CashierEvent.UPDATE, OnCashierUpdate);
	}

	/// <summary>
	/// The previous music stops before the display is built, and PrepareDisplay finishes before the
	/// fade whose completion begins the stage.
	/// </summary>
	public override void Show() {

		BGM.StopCurrentBGM(true);

		PrepareDisplay();

		FadeIn();

		gameObject.SetActive(true);
	}

	/// <summary>
	/// Refreshes the header, field and footer from the singletons' current state, so it can be
	/// called again to bring the screen back in sync.
	/// </summary>
	public void PrepareDisplay() {

		Footer.Show();

		Field.Show();

		FieldBackground.SetImage();

		Field.SetBossImage();

		var bossId = Boss.Instance.BossId;
		HomeSceneScreenManager.Instance.GetEffect<UpdateMaxDamgeEffect>().SetBossImage(bossId);
		HomeSceneScreenManager.Instance.GetEffect<CollectionItemGetEffect>().SetBossImage(bossId);

		bossLifeGauge.UpdateHitpoint();

		bossName.text = Boss.Instance.Name;
		SetBossLevel();

		SetKillCount();
		SetMaxDamage();

		money.UpdateText();

		Footer.ShowHome();

		feverButton.UpdateButton();
	}

	/// <summary>
	/// If fever is already running when the screen opens, its effect plays before the fade starts.
	/// </summary>
	void FadeIn() {

		if (Fever.Instance.IsStarted()) {
			var feverEffect = HomeSceneScreenManager.Instance.GetEffect<FeverEffect>();
			feverEffect.Play();
		}

		var effect = HomeSceneScreenManager.Instance.GetEffect<OverlayFadeIn>();
		effect.Play().OnComplete(OnFadInComplete);
	}

	/// <summary>
	/// Runs only after the fade-in tween completes, so the stage begins and the native ad appears
	/// only once the fade has finished.
	/// </summary>
	void OnFadInComplete() {
		Stage.Instance.Begin();
		nativeAdvertisement.Show();
	}

	/// <summary>
	/// Handler for Stage's play_start_effect event; BeginBattle waits until the start effect's
	/// tween completes.
	/// </summary>
	void OnPlayStartEffect(IEvent e) {

		var effect = HomeSceneScreenManager.Instance.GetEffect<StageStartEffect>();
		effect.Play().OnComplete(() => { Stage.Instance.BeginBattle(); });
	}

	/// <summary>
	/// Handler for begin_battle: chooses fever music over stage music, opens input on the screen
	/// and the footer, and starts the enemy-entry and data-save timers.
	/// </summary>
	void OnBeginBattle(IEvent e) {

		if (Fever.Instance.IsStarted()) {
			BGM.Play("Sound/BGM/Bgm007", true, true);
		}
		else {
			BGM.Play("Sound/BGM/" + Stage.Instance.BGM, true, true);
		}

		EnableInput();
		HomeSceneScreenManager.Instance.Footer.EnableInput();

		enemyEntryTimer.StartTimer();
		dataSaveTimer.StartTimer();

		if (Fever.Instance.IsReady()) {
			HomeSceneScreenManager.Instance.GetEffect<FeverReadyEffect>().Play();
		}
		else {
			feverButton.StartTimer();
		}

		EnableInput();

		// Only StageId 24 shows the final-stage background; any other id hides it, so it does not
		// carry over from an earlier stage on this path.
		if (Stage.Instance.StageId == 24) {
			FieldBackground.ShowFinalStage();
		}
		else {
			FieldBackground.HideFinalStage();
		}
	}

	void OnFinisherHit(IEvent e) {

		var effect = HomeSceneScreenManager.Instance.GetEffect<BossDamageEffect>();
		effect.Play();
	}

	/// <summary>
	/// Both fever start and fever end switch the music, refresh the button and restart the fever
	/// button and enemy-entry timers.
	/// </summary>
	void OnFeverStart(IEvent e) {

		BGM.Play("Sound/BGM/Bgm007", true, true);

		feverButton.UpdateButton();
		feverButton.StartTimer();
		enemyEntryTimer.StartTimer();

		var effect = HomeSceneScreenManager.Instance.GetEffect<FeverEffect>();
		effect.Play();
	}

	void OnFeverEnd(IEvent e) {

		BGM.Play("Sound/BGM/" + Stage.Instance.BGM, true, true);

		feverButton.UpdateButton();
		feverButton.StartTimer();
		enemyEntryTimer.StartTimer();

		var effect = HomeSceneScreenManager.Instance.GetEffect<FeverEffect>();
		effect.Stop();

		// At most one follow-up screen opens, and the first check takes precedence over the
		// MovieRewardScreen check.
		if (Review.Instance.IsFeverEndReview()) {
			HomeSceneScreenManager.Instance.ShowScreen<ReviewScreen>();
		}
		else if (MovieReward.Instance.IsShowFeverEnd()) {
			HomeSceneScreenManager.Instance.ShowScreen<MovieRewardScreen>();
		}
	}

	/// <summary>
	/// A hitpoint change refreshes the max-damage text and also animates the gauge.
	/// </summary>
	void OnUpdateHitpoint(IEvent e) {
		SetMaxDamage();
		bossLifeGauge.AnimatedUpdate();
	}

	/// <summary>
	/// Shuts the battle down in order: music, fever effects, input, ad, timers. The screen is
	/// deactivated and ResultScreen shown only once the boss-death tween completes.
	/// </summary>
	void OnStageComplete(IEvent e) {

		BGM.StopCurrentBGM(true);

		HomeSceneScreenManager.Instance.GetEffect<FeverStartEffect>().End();

		DisableInput();
		HomeSceneScreenManager.Instance.Footer.DisableInput();

		nativeAdvertisement.Hide();

		enemyEntryTimer.StopTimer();
		dataSaveTimer.StopTimer();
		feverButton.StopTimer();

		var effect = HomeSceneScreenManager.Instance.GetEffect<FeverEffect>();
		effect.Stop();

		var bossDieEffect = HomeSceneScreenManager.Instance.GetEffect<BossDieEffect>();
		bossDieEffect.Play().OnComplete(() => { 
			DisableStage();
			HomeSceneScreenManager.Instance.ShowScreen<ResultScreen>();
		});

		// ここに来る時は finisher を殺しに行ってるので強制で消す
		FieldBackground.HideFinalStage();

		// These calls run right away, while the death tween is still playing, and close any of
		// these screens that are still open.
		HomeSceneScreenManager.Instance.GetScreen<ShopScreen>().Hide();
		HomeSceneScreenManager.Instance.GetScreen<CollectionItemScreen>().Hide();
		HomeSceneScreenManager.Instance.GetScreen<OptionScreen>().Hide();
		HomeSceneScreenManager.Instance.GetScreen<ReviewScreen>().Hide();
		HomeSceneScreenManager.Instance.GetScreen<MovieRewardScreen>().Hide();

		NativeAdvertisement.Instance.Hide();
	}

	void OnUpdateEnemyKillCount(IEvent e) {
		SetKillCount();
	}

	void OnUpdateMaxDamage(IEvent e) {
		SetMaxDamage();
	}

	void OnCashierUpdate(IEvent e) {
		money.StartCountUp();
	}

	/// <summary>
	/// The level text is visible only when IsEndress is true, but its formatted value is written
	/// every time.
	/// </summary>
	void SetBossLevel() {
		bossLevel.gameObject.SetActive(Stage.Instance.IsEndress());
		textInitializer.SetFormatText("HEADER_BOSS_LEVEL_FORMAT", Boss.Instance.Level);
	}

	void SetKillCount() {
		textInitializer.SetFormatText("HEADER_KILLCOUNT_FORMAT", Record.Instance.EnemyKillCount);
	}

	/// <summary>
	/// MaxDamage goes through GameStringUtil.ShortValue before formatting, so the header shows the
	/// shortened string rather than the raw number.
	/// </summary>
	void SetMaxDamage() {
		textInitializer.SetFormatText("HEADER_MAX_DAMAGE_FORMAT", GameStringUtil.ShortValue(Record.Instance.MaxDamage));
	}
		
	/// <summary>
	/// OnStageComplete calls this from the boss-death tween's completion; it also stops the fever
	/// button timer.
	/// </summary>
	public void DisableStage() {
		gameObject.SetActive(false);
		feverButton.StopTimer();		
	}
		


	// HOME ボタン
	public void OnHomeButtonClick() {

		// Undoes the shop and collection handlers: it reactivates the screen, header, footer and
		// field and closes both of those screens.
		gameObject.SetActive(true);
		header.SetActive(true);
		footer.SetActive(true);

		Field.Show();
		FieldBackground.ShowHead();

		Footer.ShowHome();

		var shopScreen = HomeSceneScreenManager.Instance.GetScreen<ShopScreen>();
		shopScreen.Hide();

		var collectionItemScreen = HomeSceneScreenManager.Instance.GetScreen<CollectionItemScreen>();
		collectionItemScreen.Hide();

		// A reserved ready-fever effect plays once on the return home, and the reservation is then
		// cleared so it does not play again next time.
		if (Stage.Instance.IsReservedReadyFever) {
			var feverReadyEffect = HomeSceneScreenManager.Instance.GetEffect<FeverReadyEffect>();
			feverReadyEffect.Play();

			Stage.Instance.ClearReservedReadyFever();
		}

		InterstitialAdvertisement.Instance.ReturnedHome();

		if (NativeAdvertisement.Instance != null) {
			NativeAdvertisement.Instance.Show();
		}
	}

	// SHOP ボタン
	public void OnShopButtonClick() {

		// Hides the stage, header, footer and field and closes the collection screen before
		// opening the shop, so only one of the two is open.
		gameObject.SetActive(false);
		header.SetActive(false);
		footer.SetActive(false);

		Field.Hide();
		FieldBackground.HideHead();

		Footer.ShowShop();

		var collectionItemScreen = HomeSceneScreenManager.Instance.GetScreen<CollectionItemScreen>();
		collectionItemScreen.Hide();

		var shopScreen = HomeSceneScreenManager.Instance.GetScreen<ShopScreen>();
		shopScreen.Show();

		InterstitialAdvertisement.Instance.ScreenTransition();
	}

	// コレクションアイテム ボタン
	public void OnCollectionItemButtonClick() {

		// Mirrors the shop handler with the two screens swapped.
		gameObject.SetActive(false);
		header.SetActive(false);
		footer.SetActive(false);

		Field.Hide();
		FieldBackground.HideHead();

		Footer.ShowCollectionItem();

		var shopScreen = HomeSceneScreenManager.Instance.GetScreen<ShopScreen>();
		shopScreen.Hide();			

		var collectionItemScreen = HomeSceneScreenManager.Instance.GetScreen<CollectionItemScreen>();
		collectionItemScreen.Show();

		InterstitialAdvertisement.Instance.ScreenTransition();
	}

	// Fever ボタン
	public void OnFeverButtonClick() {

		// Both guards must pass, fever ready and Tutorial.IsComplete(2); otherwise the click does
		// nothing.
		if (!Fever.Instance.IsReady()) {
			return;
		}

		if (!Tutorial.Instance.IsComplete(2)) {
			return;
		}

		var effect = HomeSceneScreenManager.Instance.GetEffect<FeverStartEffect>();
		effect.Play();
	}

	public void OnLineButtonClick() {
		Share.LineInBattle();
	}

	public void OnTwitterButtonClick() {
		Share.TwitterInBattle();
	}

	public void DisableInput() {
		// With blocksRaycasts false, the canvas group's UI stops receiving pointer events; the
		// attack area's event trigger is switched off separately.
		canvasGroup.blocksRaycasts = false;
		attackInputArea.DisableEventTrigger();
	}

	public void EnableInput() {
		canvasGroup.blocksRaycasts = true;
		attackInputArea.EnableEventTrigger();
	}
}
