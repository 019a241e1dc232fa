// Does Unity's part: the game's two scenes, "Home" and "DebugSetting", built in code as their scene
// files would hold them: the objects, their components, the serialized references, lists and
// prefabs, the animation clips that the code waits on or that call back into it, and the
// UnityEvent / EventTrigger wiring of the Inspector. What is left unset gets fresh objects from
// SceneBuilder.Fill. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static SceneBuilder;

/// <summary>
/// Each scene is built by a private builder that Register hands to SceneManager under the scene's
/// name. A builder makes its objects top-down, sets their serialized fields and wires their events,
/// then calls Fill last. Shared references such as partner or bossBustup point at one object from
/// every field that holds them.
/// </summary>
public static class Scenes
{
	/// <summary>The inactive holder of the prefab templates, which are no scene objects.</summary>
	public const string PREFABS = "Prefabs";

	/// <summary>The methods whose tap lands on an object that a field of theirs holds.</summary>
	public static readonly Dictionary<string, string> TAPPED_ON = new Dictionary<string, string> {
		{ "StoryScreen.OnClick", "inputArea" },
		{ "Alert.OnClickBackground", "background" },
		{ "ConfirmPopup.OnClickBackground", "background" },
		{ "TextPopup.OnClickBackground", "background" },
	};

	/// <summary>
	/// The names of the images that, while they show, cover what is drawn before them: the
	/// tutorial's dim layer, the fade overlay and the popups' backgrounds.
	/// </summary>
	public static readonly HashSet<string> COVERS = new HashSet<string> { "Dim", "Overlay", "Background" };

	/// <summary>Boss ids with a cut-in prefab, a clear filter sprite and a collection entry.</summary>
	private const int BOSS_COUNT = 25;

	/// <summary>Collection items of one boss (CollectionItemListItem numbers 1..).</summary>
	private const int BOSS_ITEM_COUNT = 5;

	/// <summary>Enemy slots: six rows of 7 and 8 (EnemyArea.SetEnemyPosition).</summary>
	private const int ENEMY_SLOTS = 45;

	/// <summary>Attack effects that can play at once.</summary>
	private const int ATTACK_EFFECT_SETS = 5;

	/// <summary>
	/// The builders are private, so these two registrations are the only way they run from outside
	/// this class.
	/// </summary>
	public static void Register()
	{
		SceneManager.RegisterScene("Home", BuildHome);
		SceneManager.RegisterScene("DebugSetting", BuildDebugSetting);
	}

	/// <summary>
	/// The debug scene needs only a camera, one canvas with three readouts under it, and its screen
	/// manager at root level with no parent.
	/// </summary>
	private static void BuildDebugSetting()
	{
		MainCamera();
		var canvas = UIRoot("Canvas");
		Add<DebugSettingSceneScreenManager>("DebugSettingSceneScreenManager", null);
		Add<FPSCounter>("FPSCounter", canvas);
		Add<DeviceModel>("DeviceModel", canvas);
		Add<ScreenSize>("ScreenSize", canvas);
		// Fill comes last so it sees every reference set above and fills only what is still unset.
		Fill();
	}

	/// <summary>
	/// Both builders call this, so each scene gets the same root object named "Main Camera".
	/// </summary>
	private static void MainCamera()
	{
		Add<Camera>("Main Camera", null);
	}

	/// <summary>
	/// Builds in dependency order: prefabs and root services, the world field, then the canvas with
	/// footer, screens, effects and popups, then the screen manager that lists them, the event
	/// wiring and Fill. A Set can only point a field at an object that already exists, so moving a
	/// block above what it references breaks the build.
	/// </summary>
	private static void BuildHome()
	{
		MainCamera();

		// Prefabs: templates under an inactive holder, so the scene never finds them and each copy
		// (a root object) starts active, as an instantiated prefab does.
		var prefabs = UIRoot(PREFABS, false);

		// Scene-wide objects the code finds by type or name.
		var boot = Add<HomeScene>("HomeScene", null);
		// These three only need to exist at root level; nothing below sets a field on them or
		// wires to them.
		Add<ADGReceiver>("ADGReceiver", null);
		Add<Purchaser>("Purchaser", null);
		Add<LobiRanking>("LobiRanking", null);

		// Sound is a template under the inactive prefab holder, not a live scene object.
		// SoundController gets it through its public soundPrefab field, together with the
		// AudioSource, SoundFade and Sound it carries.
		var sound = Obj("Sound", prefabs);
		Add<AudioSource>(sound);
		Add<SoundFade>(sound);
		Add<Sound>(sound);
		Add<SoundController>("SoundController", null).soundPrefab = sound;

		var cutins = new List<GameObject>();
		// D3 pads the id to three digits, so id 7 gives "CutinBoss007" and id 25 gives
		// "CutinBoss025". List index id - 1 holds boss id.
		for (int id = 1; id <= BOSS_COUNT; id++) {
			cutins.Add(Obj(string.Format("CutinBoss{0:D3}", id), prefabs));
		}
		// Set takes the field's name as a string. Each string must match the declaring class's
		// field name letter for letter, as written here.
		Set(Add<PrefabManager>("PrefabManager", null), "cutinBossPrefabs", cutins);

		// The field (world objects).
		var field = Add<Field>("Field", null);
		// Fever and FinalStage get false and start inactive. Head and its HeadBackground child
		// start active.
		var background = Add<FieldBackground>("Background", field.gameObject);
		Set(background, "fever", Obj("Fever", background.gameObject, false));
		// The header's background is drawn under the header and shown and hidden with it.
		var head = Add<SpriteRenderer>("Head", background.gameObject);
		Set(background, "head", head);
		Set(background, "headBackground", Add<SpriteRenderer>("HeadBackground", head.gameObject));
		Set(background, "finalStage", Add<Animator>("FinalStage", background.gameObject, false));
		var hero = Add<FieldHero>("Hero", field.gameObject);
		var partner = Add<FieldPartner>("Partner", field.gameObject);
		var boss = Add<FieldBoss>("Boss", field.gameObject);
		// There is one bust-up under Boss. The story screen and the boss damage effect are given
		// this same instance; the result screen builds its own.
		var bossBustup = Add<BossBustup>("BossBustup", boss.gameObject);
		Set(boss, "bossBustup", bossBustup);
		var thirteen = Add<FieldThirteen>("Thirteen", field.gameObject);
		var enemyArea = Add<EnemyArea>("EnemyArea", field.gameObject);
		var enemies = new List<FieldEnemy>();
		// One FieldEnemy per slot, Enemy0 to Enemy44. Each has both a normal and a senior look
		// built as its children.
		for (int i = 0; i < ENEMY_SLOTS; i++) {
			var enemy = Add<FieldEnemy>("Enemy" + i, enemyArea.gameObject);
			Set(enemy, "nomalEnemy", Enemy<NormalEnemy>(enemy));
			Set(enemy, "seniorEnemy", Enemy<SeniorEnemy>(enemy));
			enemies.Add(enemy);
		}
		Set(enemyArea, "enemies", enemies);
		var readyGo = Add<ReadyGo>("ReadyGo", field.gameObject);
		var readyGoAnimator = Add<Animator>(readyGo.gameObject);
		// The Play clip lasts 1.5 seconds and sends OnCompletePlay at its very end to the
		// components on the ReadyGo object.
		readyGoAnimator.AddClip("Play", 1.5f, new AnimationEvent(1.5f, "OnCompletePlay"));
		Set(field, "background", background);
		Set(field, "hero", hero);
		Set(field, "partner", partner);
		Set(field, "enemyArea", enemyArea);
		Set(field, "boss", boss);
		Set(field, "thirteen", thirteen);
		Set(field, "readyGo", readyGo);

		// The UI.
		var canvas = UIRoot("Canvas");
		// The 640 x 1136 reference resolution is set here, and NativeAdvertisement is handed this
		// same scaler.
		var canvasScaler = Add<CanvasScaler>(canvas);
		canvasScaler.referenceResolution = new Vector2(640, 1136);
		var nativeAdvertisement = Add<NativeAdvertisement>("NativeAdvertisement", canvas);
		Set(nativeAdvertisement, "canvasScaler", canvasScaler);

		// Footer: the menu buttons.
		var footer = Add<Footer>("Footer", canvas);
		// A CanvasGroup on the footer makes its alpha and interactivity apply to every button
		// below it at once.
		Add<CanvasGroup>(footer.gameObject);
		var homeButton = Add<ImageButton>("HomeButton", footer.gameObject);
		var shopButton = Add<ImageButton>("ShopButton", footer.gameObject);
		var shopButton2 = Add<ImageButton>("ShopButton2", footer.gameObject);
		var collectionItemButton = Add<ImageButton>("CollectionItemButton", footer.gameObject);
		// UpAttackValue is built under the inactive prefab holder. Footer gets its GameObject as
		// upValuePrefab, not the component.
		var upValue = Add<UpAttackValue>("UpAttackValue", prefabs);
		Set(footer, "homeButton", homeButton);
		Set(footer, "shopButton", shopButton);
		Set(footer, "shopButton2", shopButton2);
		Set(footer, "collectionItemButton", collectionItemButton);
		Set(footer, "upValuePrefab", upValue.gameObject);

		// The stage's own footer part: fever button and money.
		var stageFooter = Obj("StageFooter", footer.gameObject);
		var feverButton = Add<FeverButton>("FeverButton", stageFooter);
		var feverBalloon = Obj("Balloon", feverButton.gameObject);
		Set(feverButton, "balloon", feverBalloon);
		Set(feverButton, "time", Add<Text>("Time", feverBalloon));
		Set(feverButton, "partner", partner);
		var money = Add<FooterMoney>("Money", stageFooter);

		// Screens (the stage screen first: GetScreen takes the first of a type).
		var screens = Obj("Screens", canvas);
		// Every screen starts inactive. The manager's screens list below keeps this creation
		// order, with stageScreen first.
		var stageScreen = Add<StageScreen>("StageScreen", screens, false);
		Add<CanvasGroup>(stageScreen.gameObject);
		// Header: the boss and the records.
		var header = Obj("Header", stageScreen.gameObject);
		var bossName = Add<Text>("BossName", header);
		var bossLevel = Add<Text>("BossLevel", header);
		var killCount = Add<Text>("KillCount", header);
		var maxDamage = Add<Text>("MaxDamage", header);
		var bossLifeGauge = Add<BossLifeGauge>("BossLifeGauge", header);
		var optionButton = Add<ImageButton>("OptionButton", header);
		// The header's share buttons are wired straight to the stage screen and kept in no field.
		Button<ImageButton>("TwitterButton", header, stageScreen.OnTwitterButtonClick);
		Button<ImageButton>("LineButton", header, stageScreen.OnLineButtonClick);

		// Both timers are children of HomeScene, not of the stage screen, and their onTimer events
		// go to HomeScene. StageScreen only holds references to them.
		var timers = Obj("Timers", boot.gameObject);
		var enemyEntryTimer = Add<EnemyEntryTimer>("EnemyEntryTimer", timers);
		var dataSaveTimer = Add<DataSaveTimer>("DataSaveTimer", timers);
		// This EventTrigger starts empty; its three entries are added in the wiring block at the
		// end of this method.
		var attackInputArea = Add<AttackInputArea>("AttackInputArea", stageScreen.gameObject);
		var attackTrigger = Add<EventTrigger>(attackInputArea.gameObject);
		Add<FinisherInputArea>("FinisherInputArea", stageScreen.gameObject);
		// Each pair links a text key with the Text it belongs to, and the result is stored as
		// textInitializer. The three header records each get their own key.
		Set(stageScreen, "textInitializer", FormatTexts(stageScreen.gameObject,
			("HEADER_BOSS_LEVEL_FORMAT", bossLevel),
			("HEADER_KILLCOUNT_FORMAT", killCount),
			("HEADER_MAX_DAMAGE_FORMAT", maxDamage)));
		Set(stageScreen, "header", header);
		Set(stageScreen, "footer", stageFooter);
		Set(stageScreen, "bossName", bossName);
		Set(stageScreen, "bossLevel", bossLevel);
		Set(stageScreen, "bossLifeGauge", bossLifeGauge);
		Set(stageScreen, "enemyEntryTimer", enemyEntryTimer);
		Set(stageScreen, "dataSaveTimer", dataSaveTimer);
		Set(stageScreen, "money", money);
		Set(stageScreen, "feverButton", feverButton);
		Set(stageScreen, "readyGo", readyGo);
		Set(stageScreen, "nativeAdvertisement", nativeAdvertisement);
		Set(stageScreen, "attackInputArea", attackInputArea);

		// Balloon and input area start inactive. TAPPED_ON maps StoryScreen.OnClick to the
		// "inputArea" field, so that entry and this field name must agree.
		var storyScreen = Add<StoryScreen>("StoryScreen", screens, false);
		Set(storyScreen, "balloon", Add<StoryBalloon>("Balloon", storyScreen.gameObject, false));
		Set(storyScreen, "inputArea", Add<StoryInputArea>("InputArea", storyScreen.gameObject, false));
		Set(storyScreen, "bossBustup", bossBustup);
		Set(storyScreen, "fieldHero", hero);
		Set(storyScreen, "partner", partner);
		Set(storyScreen, "boss", boss);
		Set(storyScreen, "thirteen", thirteen);

		// Goods builds each row: one string is both the ShopScreen field and the row object's
		// name, and each button pair names both the row's field and the button object.
		var shopScreen = Add<ShopScreen>("ShopScreen", screens, false);
		var shopMoney = Add<Text>("Money", shopScreen.gameObject);
		Set(shopScreen, "textInitializer", FormatTexts(shopScreen.gameObject, ("SHOP_HEADER_MONEY_FORMAT", shopMoney)));
		Set(shopScreen, "levelUp", Add<Animator>("LevelUp", shopScreen.gameObject, false));
		Goods<GoodsListItemAttack>(shopScreen, "goodsAttack", ("buyButton", shopScreen.OnAttackLevelUpButtonClick));
		Goods<GoodsListItemPowerLimit>(shopScreen, "goodsPowerLimit", ("buyButton", shopScreen.OnPowerLimitLevelUpButtonClick));
		Goods<GoodsListItemFeverTime>(shopScreen, "goodsFeverTime", ("buyButton", shopScreen.OnFeverLimitTimeLevellUpButtonClick));
		// The income row is the only one with three wired buttons, each stored in its own field on
		// the row.
		Goods<GoodsListItemIncome>(shopScreen, "goodIncome", ("buyButton", shopScreen.OnIncomeLevelUpButtonClick),
			("chargeLevelUpButton", shopScreen.OnChargeIncomeLevelUpButtonClick),
			("chargeLevel3UpAndFeverButton", shopScreen.OnChargeIncomeLevel3UpAndFeverButtonClick));
		Goods<GoodsListItemFever>(shopScreen, "goodsFever", ("chageBuyButton", shopScreen.OnChargeFeverButtonClick));
		// ShopScreen keeps the review button's GameObject rather than the ImageButton, while its
		// onClick still goes to OnClickReviewButton.
		Set(shopScreen, "review", Button<ImageButton>("Review", shopScreen.gameObject, shopScreen.OnClickReviewButton).gameObject);

		var collectionItemScreen = Add<CollectionItemScreen>("CollectionItemScreen", screens, false);
		var bossList = Add<CollectionItemBossList>("BossList", collectionItemScreen.gameObject);
		var bossListItems = new List<CollectionItemBossListItem>();
		// One boss row per id, named Boss1 to Boss25 with no padding, in id order.
		for (int id = 1; id <= BOSS_COUNT; id++) {
			bossListItems.Add(Add<CollectionItemBossListItem>("Boss" + id, bossList.gameObject));
		}
		Set(bossList, "list", bossListItems);
		var itemList = Add<CollectionItemList>("ItemList", collectionItemScreen.gameObject);
		var items = new List<CollectionItemListItem>();
		// Five item rows, Item1 to Item5, one per collection item of a boss.
		for (int number = 1; number <= BOSS_ITEM_COUNT; number++) {
			items.Add(Add<CollectionItemListItem>("Item" + number, itemList.gameObject));
		}
		Set(itemList, "list", items);
		Set(itemList, "returnButton", Button<TextButton>("ReturnButton", itemList.gameObject, collectionItemScreen.OnReturnButtonClick));
		// The detail panel is a child of the item list, but its buy button reports to the screen,
		// not to the detail or the list.
		var detail = Add<CollectionItemDetail>("detail", itemList.gameObject);
		Set(detail, "buyButton", Button<TextButton>("BuyButton", detail.gameObject, collectionItemScreen.OnBuyButtonClick));
		Set(itemList, "detail", detail);
		// The share buttons sit in the share button's object, shown only in endless mode.
		var chearemButton = Add<ImageButton>("ChearemButton", collectionItemScreen.gameObject);
		Button<ImageButton>("TwitterButton", chearemButton.gameObject, collectionItemScreen.OnTwitterButtonClick);
		Button<ImageButton>("LineButton", chearemButton.gameObject, collectionItemScreen.OnLineButtonClick);
		Set(collectionItemScreen, "chearemButton", chearemButton);
		Set(collectionItemScreen, "bossList", bossList);
		Set(collectionItemScreen, "collectionItemList", itemList);

		// Result: its texts sit in the result panel, shown when the stage-complete effect ends.
		var resultScreen = Add<ResultScreen>("ResultScreen", screens, false);
		// Result starts inactive and holds the texts, the confirm layer and the next button. The
		// character and the share layer are separate inactive children of the screen.
		var result = Obj("Result", resultScreen.gameObject, false);
		Set(resultScreen, "result", result);
		Set(resultScreen, "rwardLabel", Add<Text>("RewardLabel", result));
		Set(resultScreen, "money", Add<Text>("Money", result));
		Set(resultScreen, "collectionItem", Add<Text>("CollectionItem", result));
		Set(resultScreen, "message", Add<Text>("Message", result));
		// ConfirmLayer sits inside Result, so it can only show while Result does.
		var confirmLayer = Obj("ConfirmLayer", result);
		Button<TextButton>("ConfirmButton", confirmLayer, resultScreen.OnConfirmButton);
		Set(resultScreen, "confirmLayer", confirmLayer);
		Button<TextButton>("NextButton", result, resultScreen.OnNextButtonClick);
		var resultCharacter = Add<ResultCharacter>("ResultCharacter", resultScreen.gameObject, false);
		var resultBustup = Add<BossBustup>("BossBustup", resultCharacter.gameObject);
		var resultBossImage = Add<SpriteRenderer>("BossImage", resultCharacter.gameObject);
		Set(resultCharacter, "bossBustup", resultBustup);
		Set(resultCharacter, "bossImage", resultBossImage);
		Set(resultScreen, "resultCharacter", resultCharacter);
		// Only three of the four share-layer buttons are kept in fields and in textButtons;
		// OurGamesButton is wired for clicks only.
		var shareLayer = Obj("ShareLayer", resultScreen.gameObject, false);
		var twitterShareButton = Button<TextButton>("TwitterShareButton", shareLayer, resultScreen.OnClickTwitterButton);
		var lineShareButton = Button<TextButton>("LineShareButton", shareLayer, resultScreen.OnClickLineButton);
		var recommendGamesButton = Button<TextButton>("RecommendGamesButton", shareLayer, resultScreen.OnClickRecommendGamesButton);
		Button<TextButton>("OurGamesButton", shareLayer, resultScreen.OnClickOurGamesButton);
		// Of the share buttons, only this one gets a textKey set here.
		Set(recommendGamesButton, "textKey", "LABEL_RECOMMEND_GAMES");
		Set(resultScreen, "shareLayer", shareLayer);
		Set(resultScreen, "twitterShareButton", twitterShareButton);
		Set(resultScreen, "lineShareButton", lineShareButton);
		Set(resultScreen, "recommendGamesButton", recommendGamesButton);
		Set(resultScreen, "textButtons", new[] { twitterShareButton, lineShareButton, recommendGamesButton });

		var optionScreen = Add<OptionScreen>("OptionScreen", screens, false);
		Add<CanvasGroup>(optionScreen.gameObject);
		// This Image is named "Background", which COVERS lists, so while it shows it covers what
		// was drawn before it.
		Set(optionScreen, "background", Add<Image>("Background", optionScreen.gameObject));
		Button<TextButton>("CloseButton", optionScreen.gameObject, optionScreen.OnClickCloseButton);
		Button<TextButton>("CreditButton", optionScreen.gameObject, optionScreen.OnCreditButtonClick);
		Button<TextButton>("TOSButton", optionScreen.gameObject, optionScreen.OnTOSButtonClick);
		Button<TextButton>("SCTButton", optionScreen.gameObject, optionScreen.OnSCTButtonClick);
		Button<TextButton>("RankingButton", optionScreen.gameObject, optionScreen.OnRankingButtonClick);
		Set(optionScreen, "serialCodeButton", Button<TextButton>("SerialCodeButton", optionScreen.gameObject, optionScreen.OnClickSerialCodeButton));
		var version = Add<Text>("Version", optionScreen.gameObject);
		Set(optionScreen, "textInitializer", FormatTexts(optionScreen.gameObject, ("VERSION_FORMAT", version)));
		Set(optionScreen, "version", version);
		var bgm = Add<Toggle>("BGM", optionScreen.gameObject);
		var se = Add<Toggle>("SE", optionScreen.gameObject);
		var notice = Add<Toggle>("Notice", optionScreen.gameObject);
		Set(optionScreen, "bgm", bgm);
		Set(optionScreen, "se", se);
		Set(optionScreen, "notice", notice);
		// The handlers take no argument, so each toggle's new value is dropped.
		bgm.onValueChanged.AddListener(isOn => optionScreen.OnBGMCheckBoxChange());
		se.onValueChanged.AddListener(isOn => optionScreen.OnSECheckBoxChange());
		notice.onValueChanged.AddListener(isOn => optionScreen.OnNoticeCheckBoxChange());

		// The serial code popup is one of the screens, not a PopupManager template. Its Background
		// Image matches COVERS by name.
		var serialCodePopup = Add<SerialCodePopup>("SerialCodePopup", screens, false);
		Add<CanvasGroup>(serialCodePopup.gameObject);
		Set(serialCodePopup, "background", Add<Image>("Background", serialCodePopup.gameObject));
		Button<TextButton>("CompleteButton", serialCodePopup.gameObject, serialCodePopup.OnClickCompleteButton);
		Button<TextButton>("CloseButton", serialCodePopup.gameObject, serialCodePopup.OnClickCloseButton);

		var movieRewardScreen = Add<MovieRewardScreen>("MovieRewardScreen", screens, false);
		// Both timer events are routed to MovieRewardScreen, which also holds the timer itself.
		var movieRewardTimer = Add<MovieRewardTimer>("Timer", movieRewardScreen.gameObject);
		Wire(movieRewardTimer, "onTimer", movieRewardScreen.OnTimer);
		Wire(movieRewardTimer, "onComplete", movieRewardScreen.OnCompleteTimer);
		Set(movieRewardScreen, "timer", movieRewardTimer);
		Button<TextButton>("YesButton", movieRewardScreen.gameObject, movieRewardScreen.OnClickYesButton);
		Button<TextButton>("NoButton", movieRewardScreen.gameObject, movieRewardScreen.OnClickNoButton);
		// The ad reward receiver is a root object, not under the screen; Wire still sends its two
		// events to the screen.
		var movieRewardReceiver = Add<AdfurikunMovieRewardReceiver>("AdfurikunMovieRewardReceiver", null);
		Wire(movieRewardReceiver, "onFinishedPlaying", movieRewardScreen.OnFinishedPlaying);
		Wire(movieRewardReceiver, "onClose", movieRewardScreen.OnClose);

		var reviewScreen = Add<ReviewScreen>("ReviewScreen", screens, false);
		Button<TextButton>("YesButton", reviewScreen.gameObject, reviewScreen.OnClickYesButton);
		Button<TextButton>("NoButton", reviewScreen.gameObject, reviewScreen.OnClickNoButton);

		// Dim is kept in no field. It is matched by name alone against COVERS.
		var tutorialScreen = Add<TutorialScreen>("TutorialScreen", screens, false);
		Add<Image>("Dim", tutorialScreen.gameObject);
		// The next and close buttons get text keys here; the previous button gets none.
		Set(tutorialScreen, "prevButton", Button<TextButton>("PrevButton", tutorialScreen.gameObject, tutorialScreen.OnClickPrevButton));
		var nextButton = Button<TextButton>("NextButton", tutorialScreen.gameObject, tutorialScreen.OnClickNextButton);
		Set(nextButton, "textKey", "LABEL_NEXT");
		Set(tutorialScreen, "nextButton", nextButton);
		var closeButton = Button<TextButton>("CloseButton", tutorialScreen.gameObject, tutorialScreen.OnClickCloseButton);
		Set(closeButton, "textKey", "LABEL_CLOSE");
		Set(tutorialScreen, "closeButton", closeButton);
		// Each tutorial content is pointed at the scene object it refers to: the hero and life
		// gauge, the partner, a footer button, or the boss level text's GameObject.
		var finisherTutorial = Add<FinisherTutorialContent>("Finisher", tutorialScreen.gameObject);
		Set(finisherTutorial, "fieldHero", hero);
		Set(finisherTutorial, "bossLifeGauge", bossLifeGauge);
		var feverTutorial = Add<FeverTutorialContent>("Fever", tutorialScreen.gameObject);
		Set(feverTutorial, "fieldPartner", partner);
		var shopTutorial = Add<ShopTutorialContent>("Shop", tutorialScreen.gameObject);
		Set(shopTutorial, "shopButton", shopButton);
		var collectionItemTutorial = Add<CollectionItemTutorialContent>("CollectionItem", tutorialScreen.gameObject);
		Set(collectionItemTutorial, "collectionItemButton", collectionItemButton);
		var endlessModeTutorial = Add<EndlessModeTutorialContent>("EndlessMode", tutorialScreen.gameObject);
		Set(endlessModeTutorial, "bossLevel", bossLevel.gameObject);
		// Attack and DropCollectionItem need no scene references, so they are built inline inside
		// the list.
		Set(tutorialScreen, "contents", new List<BaseTutorialContent> {
			Add<AttackTutorialContent>("Attack", tutorialScreen.gameObject),
			feverTutorial,
			finisherTutorial,
			shopTutorial,
			collectionItemTutorial,
			endlessModeTutorial,
			Add<DropCollectionItemTutorialContent>("DropCollectionItem", tutorialScreen.gameObject),
		});

		// Effects: always active; their visible parts start hidden.
		var effects = Obj("Effects", canvas);
		var fadeIn = Add<OverlayFadeIn>("OverlayFadeIn", effects);
		var fadeOut = Add<OverlayFadeOut>("OverlayFadeOut", effects);
		// One overlay, shown at launch: the fade-out leaves it shown and the fade-in hides it.
		fadeIn.image = fadeOut.image = Add<Image>("Overlay", effects);
		// The result screen holds the same fade-out that the manager lists, not a second one.
		Set(resultScreen, "fadeOut", fadeOut);

		var stageStart = Add<StageStartEffect>("StageStartEffect", effects);
		// StageStartEffect gets the Animator carrying the 1.5-second Play clip, not the ReadyGo
		// component.
		Set(stageStart, "readyGo", readyGoAnimator);

		var fever = Add<FeverEffect>("FeverEffect", effects);
		Set(fever, "fieldBackground", background);
		var feverReady = Add<FeverReadyEffect>("FeverReadyEffect", effects);
		Set(feverReady, "partner", partner);
		var feverStart = Add<FeverStartEffect>("FeverStartEffect", effects);
		Set(feverStart, "stageScreen", stageScreen);
		// Cutin builds an inactive child animator whose one clip lasts 1.5 seconds. Its state name
		// is the third argument: "Play" here, "PowerMax@Play" and "Win@Play" below.
		Set(feverStart, "feverStart", Cutin(feverStart, "FeverStart", "Play"));

		var finisher = Add<FinisherEffect>("FinisherEffect", effects);
		Set(finisher, "hero", hero);
		// Three inactive finisher series; each one's clip sends Hit at 1 second and Complete at 2.
		Set(finisher, "max", Series(finisher, "Max"));
		Set(finisher, "medium", Series(finisher, "Medium"));
		Set(finisher, "min", Series(finisher, "Min"));

		var fullCharge = Add<FullChargeEffect>("FullChargeEffect", effects);
		Set(fullCharge, "cutinEffect", Cutin(fullCharge, "PowerMax", "PowerMax@Play"));

		var bossDamage = Add<BossDamageEffect>("BossDamageEffect", effects);
		// The damage value's Text starts inactive. The effect also takes the field's boss bust-up
		// and the field background's GameObject.
		var damageValue = Add<BossDamageValueEffect>("DamageValue", bossDamage.gameObject);
		Set(damageValue, "value", Add<Text>("Value", damageValue.gameObject, false));
		Set(bossDamage, "bossBustup", bossBustup);
		Set(bossDamage, "damageValueEffect", damageValue);
		Set(bossDamage, "background", background.gameObject);

		var bossDie = Add<BossDieEffect>("BossDieEffect", effects);
		Set(bossDie, "win", Cutin(bossDie, "Win", "Win@Play"));

		var stageComplete = Add<StageCompleteEffect>("StageCompleteEffect", effects);
		// The stage complete effect works on the result character's bust-up and boss image, not on
		// the field boss's.
		Set(stageComplete, "bossBustup", resultBustup);
		Set(stageComplete, "bossImage", resultBossImage);
		// HoleImage starts inactive. Its sprites are bare Sprites named ClearFilter001 to
		// ClearFilter025, in id order.
		var holeImage = Add<HoleImage>("HoleImage", stageComplete.gameObject, false);
		var clearFilters = new List<Sprite>();
		for (int id = 1; id <= BOSS_COUNT; id++) {
			clearFilters.Add(new Sprite { name = string.Format("ClearFilter{0:D3}", id) });
		}
		Set(holeImage, "images", clearFilters);
		Set(stageComplete, "holeImage", holeImage);

		var updateMaxDamage = Add<UpdateMaxDamgeEffect>("UpdateMaxDamgeEffect", effects);
		// Both effects get the same three-part cut-in that BossCutin builds, each under its own
		// effect.
		BossCutin(updateMaxDamage);
		var collectionItemGet = Add<CollectionItemGetEffect>("CollectionItemGetEffect", effects);
		BossCutin(collectionItemGet);

		var attack = Add<AttackEffect>("AttackEffect", effects);
		var sets = new List<AttackEffectSet>();
		// Set0 to Set4 are all inactive and listed in effectSet in that order.
		for (int i = 0; i < ATTACK_EFFECT_SETS; i++) {
			sets.Add(Add<AttackEffectSet>("Set" + i, attack.gameObject, false));
		}
		Set(attack, "effectSet", sets);

		// Popups.
		var popupParent = Obj("Popups", canvas);
		// PopupManager sits at root. Its templates stay under the inactive prefab holder, and
		// popupParent is the canvas's Popups object.
		var popupManager = Add<PopupManager>("PopupManager", null);
		var alert = Popup<Alert>(prefabs);
		Button<PopupCloseButton>("CloseButton", alert.gameObject, alert.OnClickCloseButton);
		var confirmPopup = Popup<ConfirmPopup>(prefabs);
		Set(confirmPopup, "yesButton", Button<TextButton>("YesButton", confirmPopup.gameObject, confirmPopup.OnClickYesButton));
		Set(confirmPopup, "noButton", Button<TextButton>("NoButton", confirmPopup.gameObject, confirmPopup.OnClickNoButton));
		// The templates are listed as Alert, ConfirmPopup, TextPopup. TextPopup gets no extra
		// buttons, so it is built inline.
		Set(popupManager, "popupPrefabs", new[] { alert.gameObject, confirmPopup.gameObject, Popup<TextPopup>(prefabs).gameObject });
		Set(popupManager, "popupParent", popupParent);

		// The screen manager.
		var manager = Add<HomeSceneScreenManager>("HomeSceneScreenManager", null);
		Set(manager, "footer", footer);
		Set(manager, "field", field);
		Set(manager, "fieldBackground", background);
		Set(manager, "screens", new List<BaseScreen> {
			stageScreen, storyScreen, shopScreen, collectionItemScreen, resultScreen,
			optionScreen, serialCodePopup, movieRewardScreen, reviewScreen, tutorialScreen,
		});
		Set(manager, "effects", new List<BaseEffect> {
			fadeIn, fadeOut, stageStart, fever, feverReady, feverStart, finisher, fullCharge,
			bossDamage, bossDie, stageComplete, updateMaxDamage, collectionItemGet, attack,
		});

		// Button and trigger wiring.
		Wire(homeButton, "onClick", stageScreen.OnHomeButtonClick);
		Wire(shopButton, "onClick", stageScreen.OnShopButtonClick);
		Wire(shopButton2, "onClick", stageScreen.OnShopButtonClick);
		Wire(collectionItemButton, "onClick", stageScreen.OnCollectionItemButtonClick);
		Wire(feverButton, "onClick", stageScreen.OnFeverButtonClick);
		// The option button opens the option screen directly through Show, not through a stage
		// screen handler.
		Wire(optionButton, "onClick", optionScreen.Show);
		Wire(enemyEntryTimer, "onTimer", boot.OnEnemyEntryTimer);
		Wire(dataSaveTimer, "onTimer", boot.OnDataSaveTimer);
		// Three separate entries, for press, drag start and each drag step, all call the same
		// OnAttack.
		foreach (var id in new[] { EventTriggerType.PointerDown, EventTriggerType.BeginDrag, EventTriggerType.Drag }) {
			var entry = new EventTrigger.Entry { eventID = id };
			entry.callback.AddListener(attackInputArea.OnAttack);
			attackTrigger.triggers.Add(entry);
		}

		Fill();
	}

	/// <summary>A button named name under parent whose onClick calls handler, as the Inspector wires it.</summary>
	private static T Button<T>(string name, GameObject parent, UnityAction handler) where T : ImageButton
	{
		var button = Add<T>(name, parent);
		// The button keeps no other link to handler than this onClick wiring.
		Wire(button, "onClick", handler);
		return button;
	}

	/// <summary>A shop row in that field, with its max-level mark (hidden until the row is maxed) and its wired buttons.</summary>
	private static void Goods<T>(ShopScreen shop, string field, params (string field, UnityAction handler)[] buttons) where T : BaseGoodsListItem
	{
		// The row object takes the ShopScreen field's name, and each button object takes the row
		// field's name it is stored in.
		var row = Add<T>(field, shop.gameObject);
		Set(shop, field, row);
		Set(row, "levelMaxMark", Add<Image>("LevelMaxMark", row.gameObject, false));
		foreach (var button in buttons) {
			Set(row, button.field, Button<TextButton>(button.field, row.gameObject, button.handler));
		}
	}

	/// <summary>A popup prefab: its background, first, covers what is under the popup and its CanvasGroup sits on it.</summary>
	private static T Popup<T>(GameObject prefabs) where T : BasePopup
	{
		// The object is named after its type, e.g. Alert. Background is added before the caller
		// adds any button, so it is the popup's first child.
		var popup = Add<T>(typeof(T).Name, prefabs);
		Add<CanvasGroup>(popup.gameObject);
		Set(popup, "background", Add<Image>("Background", popup.gameObject));
		return popup;
	}

	/// <summary>An enemy look (normal or senior) with its jump clip.</summary>
	private static T Enemy<T>(FieldEnemy enemy) where T : BaseEnemy
	{
		// The look is named after its type, NormalEnemy or SeniorEnemy. It gets a 0.5-second Jump
		// clip with no events.
		var look = Add<T>(typeof(T).Name, enemy.gameObject);
		var animator = Add<Animator>(look.gameObject);
		animator.AddClip("Jump", 0.5f);
		Set(look, "animator", animator);
		return look;
	}

	/// <summary>A hidden animated part of an effect, whose clip the effect waits for.</summary>
	private static Animator Cutin(Component effect, string name, string state)
	{
		// The effect is the parent. The child animator starts inactive, and its single clip lasts
		// 1.5 seconds with no events.
		var animator = Add<Animator>(name, effect.gameObject, false);
		animator.AddClip(state, 1.5f);
		return animator;
	}

	/// <summary>A finisher animation: its clip hits the boss, then ends the finisher.</summary>
	private static FinisherSeries Series(FinisherEffect effect, string name)
	{
		var series = Add<FinisherSeries>(name, effect.gameObject, false);
		var animator = Add<Animator>(series.gameObject);
		// The 2-second clip sends Hit halfway, at 1 second, and Complete at its end, at 2.
		animator.AddClip("Play", 2f, new AnimationEvent(1f, "Hit"), new AnimationEvent(2f, "Complete"));
		Set(series, "animator", animator);
		return series;
	}

	/// <summary>The boss cut-in of UpdateMaxDamgeEffect / CollectionItemGetEffect: its mask and
	/// message are in the hidden animated part.</summary>
	private static void BossCutin(Component effect)
	{
		// Mask and message are children of the animator's object, so they show only while that
		// inactive part is shown.
		var animator = Cutin(effect, "Cutin", "BossCutin@Play");
		Set(effect, "animator", animator);
		Set(effect, "cutinMask", Obj("CutinMask", animator.gameObject));
		Set(effect, "message", Add<Text>("Message", animator.gameObject));
	}
}
