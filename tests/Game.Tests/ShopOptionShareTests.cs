/*
 * Tests that drive a scripted GameRun, each from saves written by Battle, then assert on the
 * printed output and on the saves it leaves behind. Battle seeds a game already in battle. Lines
 * splits the output into exact lines. Screens groups the "Canvas/" lines that each `screen`
 * command prints. Every test owns its game through `using`, and runs are sequences of commands
 * whose printed results are picked out by value, such as "True", "False" or a prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The shop, store goods, collection, options, serial codes, in-battle and collection shares,
/// notices, ads and sound, each from a prepared save in battle.
/// </summary>
public class ShopOptionShareTests
{
	/// <summary>
	/// The three fever saves the tests use differ only in status; only WAITING carries a
	/// waitingTime, and the expected notice delays in
	/// NoticesAreScheduledAtStartFromFeverAndTheSetting come from these exact values.
	/// </summary>
	private const string WAITING = "{\"waitingTime\":600,\"status\":0,\"feverTimeLevel\":1,\"remainingTime\":30}";
	private const string READY = "{\"status\":2,\"feverTimeLevel\":1,\"remainingTime\":30}";
	private const string STARTED = "{\"status\":1,\"feverTimeLevel\":1,\"remainingTime\":30}";

	/// <summary>A game after the opening with every tutorial done, in battle on this stage.</summary>
	private static GameRun Battle(string fever, long money = 0, int stage = 2, string user = "", string hp = "5400")
	{
		var game = new GameRun();
		// The user fragment is spliced inside this JSON object, so it must be empty or begin with
		// a comma, as every caller's does.
		game.Save("UserData", "{\"openingComplete\":true,\"status\":2" + user + "}");
		game.Save("UserTutorialData", "{\"completeTutorials\":[1,2,3,4,5,6,7]}");
		// Money is written as a bare number, so the shop tests control it exactly, and the
		// UserCashierData asserts compare against this shape.
		game.Save("UserCashierData", "{\"level\":1,\"money\":" + money + "}");
		game.Save("UserStageData", "{\"stageId\":" + stage + ",\"startEffectComplete\":true}");
		// Boss id follows the stage, and maxHitpoint stays 5400, so the default hp is a
		// full-health boss; hp "1" in the BGM test leaves one hit to win.
		game.Save("UserBossData", "{\"id\":" + stage + ",\"level\":1,\"hitpiont\":\"" + hp + "\",\"maxHitpoint\":\"5400\"}");
		game.Save("UserFeverData", fever);
		return game;
	}

	private static List<string> Lines(string output)
	{
		return output.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
	}

	/// <summary>The blocks that `screen` printed, in order (two need a printed line between them).</summary>
	private static List<List<string>> Screens(string output)
	{
		var blocks = new List<List<string>>();
		List<string> block = null;
		foreach (var line in Lines(output)) {
			// Any non-Canvas line closes the current block, so a command that prints a value
			// between two `screen` calls is what keeps their blocks apart.
			if (!line.StartsWith("Canvas/")) {
				block = null;
				continue;
			}
			if (block == null) {
				blocks.Add(block = new List<string>());
			}
			block.Add(line);
		}
		return blocks;
	}

	[Fact]
	public void ShopLevelUpsSpendMoneyAndRefuseWhenMoneyIsShort()
	{
		using var game = Battle(WAITING, money: 350);
		// With 350, the attack, power-limit and income level-ups cost 300 in all, leaving 50; the
		// fever-time click then fails.
		var output = game.Run("wait 1", "StageScreen.OnShopButtonClick",
			"ShopScreen.OnAttackLevelUpButtonClick", "ShopScreen.OnPowerLimitLevelUpButtonClick",
			"ShopScreen.OnIncomeLevelUpButtonClick", "ShopScreen.OnFeverLimitTimeLevellUpButtonClick",
			"screen", "Cashier.get_Money", "SoundManager.GetAudioClip Sound/SE/Se018");
		var shop = Screens(output).Last();
		Assert.Contains("Canvas/Screens/ShopScreen/goodsAttack/level: 攻撃力 Lv.2", shop);
		Assert.Contains("Canvas/Screens/ShopScreen/goodsAttack/attack: 20", shop);
		Assert.Contains("Canvas/Screens/ShopScreen/goodsPowerLimit/level: パワー上限 Lv.2", shop);
		Assert.Contains("Canvas/Screens/ShopScreen/goodIncome/level: 自動収入 Lv.2", shop);
		// 50 left is less than the fever time's 100: that level-up buys nothing.
		Assert.Contains("Canvas/Screens/ShopScreen/goodsFeverTime/level: フィーバー時間 Lv.1", shop);
		Assert.Contains("Canvas/Screens/ShopScreen/Money: 所持金50", shop);
		// The refused fever-time click leaves the message from the last successful purchase, the
		// income level-up.
		Assert.Contains("Canvas/Screens/ShopScreen/message: 自動収入が上がった！", shop);
		var lines = Lines(output);
		// "50" here is the Cashier.get_Money line, which must agree with the shop's shown money
		// and the save.
		Assert.Contains("50", lines);
		// The level-up's sound played.
		Assert.Contains("Se018 (UnityEngine.AudioClip)", lines);
		Assert.Contains("\"money\":50", game.Load("UserCashierData"));
		// Battle never writes UserFinisherData, so this key shows the shop created and saved it.
		Assert.Contains("\"attackLevel\":2", game.Load("UserFinisherData"));
	}

	[Fact]
	public void AMaxedRowsButtonIsDisabledAndBuysNothing()
	{
		using var game = Battle(WAITING, money: 200000);
		// Attack level 999 counts as maxed here even with ample money.
		game.Save("UserFinisherData", "{\"attackLevel\":999,\"powerLevel\":1,\"powerValue\":0}");
		var output = game.Run("wait 1", "StageScreen.OnShopButtonClick", "ShopScreen.OnAttackLevelUpButtonClick", "screen");
		// Clicking a disabled button is reported as an error line in the output rather than
		// stopping the run, so the later `screen` still prints.
		Assert.Contains("error: ShopScreen.OnAttackLevelUpButtonClick: Canvas/Screens/ShopScreen/goodsAttack/buyButton is disabled", output);
		Assert.Contains("Canvas/Screens/ShopScreen/message: いらっしゃい！何を強化する？", Screens(output).Last());
		Assert.Contains("\"money\":200000", game.Load("UserCashierData"));
	}

	[Fact]
	public void StoreGoodsAnsweredUnpaidChangeNothing()
	{
		using var game = Battle(WAITING);
		// With no money, each store good is answered as unpaid; the collection purchase and
		// restore after it must also add nothing.
		var output = game.Run("wait 1", "StageScreen.OnShopButtonClick",
			"ShopScreen.OnChargeIncomeLevelUpButtonClick", "screen", "Alert.OnClickCloseButton",
			"ShopScreen.OnChargeFeverButtonClick", "screen", "Alert.OnClickCloseButton",
			"ShopScreen.OnChargeIncomeLevel3UpAndFeverButtonClick", "screen", "Alert.OnClickCloseButton", "Fever.IsWaiting",
			"StageScreen.OnCollectionItemButtonClick", "CollectionItems.SelectItem 4",
			"CollectionItemScreen.OnBuyButtonClick", "Purchaser.RestorePurchases", "screen");
		// Each refusal shows the failure alert and clears the purchase in progress, so the next one is tried too.
		Assert.All(Screens(output).Take(3), shop => Assert.Contains("Canvas/Popups/Alert(Clone)/message: 購入に失敗しました", shop));
		// The third block is the last shop screen, taken after all three refusals.
		var shop = Screens(output)[2];
		// Money, income level and fever (still waiting) are as before.
		Assert.Contains("Canvas/Screens/ShopScreen/Money: 所持金0", shop);
		Assert.Contains("Canvas/Screens/ShopScreen/goodIncome/level: 自動収入 Lv.1", shop);
		// Fever.IsWaiting is the only command printing True or False, so exactly one "True" means
		// fever was not started by the fever goods.
		Assert.Equal(new[] { "True" }, Lines(output).Where(l => l == "True" || l == "False"));
		Assert.Equal("{\"level\":1,\"money\":0}", game.Load("UserCashierData"));
		var collection = Screens(output).Last();
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/detail/count: 所持数 0", collection);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/count: 0/125", collection);
		// The collection item's entry must not appear in UserData after the unpaid buy and
		// restore.
		Assert.DoesNotContain("{\"id\":64,", game.Load("UserData"));
	}

	[Fact]
	public void FeverGoodsAreNotSoldUnlessFeverIsWaiting()
	{
		// READY fever makes both fever goods refuse before any store call.
		using var game = Battle(READY);
		var output = game.Run("wait 1", "StageScreen.OnShopButtonClick", "ShopScreen.OnChargeFeverButtonClick", "screen",
			"Alert.OnClickCloseButton", "ShopScreen.OnChargeIncomeLevel3UpAndFeverButtonClick", "screen");
		Assert.All(Screens(output), shop => Assert.Contains("Canvas/Popups/Alert(Clone)/message: フィーバー中は購入できません", shop));
		// No InitiatePurchase line proves the refusal happens before the store is asked.
		Assert.DoesNotContain(Lines(output), l => l.StartsWith("UnityPurchasing.InitiatePurchase"));
	}

	[Fact]
	public void CollectionShowsBossListItemListAndItemDetail()
	{
		// Endless mode opens on the boss list; boss 1's first item is owned twice.
		using var game = Battle(WAITING, stage: 25, user: ",\"collectionItems\":[{\"id\":1,\"count\":2,\"totalValue\":20}]");
		// Each Stage.IsEndress prints a line between two `screen` calls so Screens keeps their
		// blocks apart.
		var output = game.Run("wait 1", "StageScreen.OnCollectionItemButtonClick", "screen", "Stage.IsEndress",
			"CollectionItemBossListItem.OnPointerClick 0 0", "CollectionItemListItem.OnPointerClick 0 0", "screen",
			"Stage.IsEndress", "CollectionItems.SelectItem 2", "screen", "Stage.IsEndress", "CollectionItemScreen.OnReturnButtonClick", "screen");
		var screens = Screens(output);
		// The boss list block has exactly these two lines, with no item list or detail.
		Assert.Equal(new[] {
			"Canvas/Screens/CollectionItemScreen/count: 1/125",
			"Canvas/Screens/CollectionItemScreen/message: ボスを選んでください",
		}, screens[0]);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/windowTitle: スライム", screens[1]);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/Item1/category: 武器", screens[1]);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/detail/attack: 攻撃力 +10", screens[1]);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/detail/count: 所持数 2", screens[1]);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/detail/text: フィニッシャーの攻撃力が上がる。", screens[1]);
		// Selecting the second item, not owned, shows count 0 and the not-owned text in place of
		// its description.
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/detail/count: 所持数 0", screens[2]);
		Assert.Contains("Canvas/Screens/CollectionItemScreen/ItemList/detail/text: まだ持っていないアイテム。", screens[2]);
		// Returning from an item list lands back on the same boss list block.
		Assert.Equal(screens[0], screens[3]);
	}

	[Fact]
	public void OptionTogglesAreSavedAndAppliedAtOnce()
	{
		using var game = Battle(WAITING);
		var output = game.Run("wait 1", "OptionScreen.Show", "SoundManager.get_CurrentBgm",
			"toggle OptionScreen.bgm", "BGM.get_Mute", "SoundManager.get_CurrentBgm",
			"toggle OptionScreen.se", "SE.get_Mute", "toggle OptionScreen.notice",
			"OptionScreen.OnCreditButtonClick", "screen", "TextPopup.OnClickBackground",
			"OptionScreen.OnTOSButtonClick", "screen", "TextPopup.OnClickBackground",
			"OptionScreen.OnSCTButtonClick", "screen", "TextPopup.OnClickBackground", "OptionScreen.OnRankingButtonClick");
		var lines = Lines(output);
		// Anchors on the first get_CurrentBgm line; the next four lines are BGM mute True, an
		// empty current BGM after muting, SE mute True, and the notice toggle clearing all
		// scheduled notifications.
		int playing = lines.IndexOf("Sound(Sound/BGM/Bgm001) (Sound)");
		Assert.Equal(new[] { "True", "", "True", "NativeToolkit ClearAllLocalNotifications" }, lines.Skip(playing + 1).Take(4));
		Assert.Contains("Lobi PresentRanking", lines);
		var options = Screens(output);
		// options[0] spans the option screen and the credit popup, since both were open at the
		// first `screen`.
		Assert.Contains("Canvas/Screens/OptionScreen/Version: バージョン 1.2", options[0]);
		Assert.Contains(options[0], l => l.StartsWith("Canvas/Popups/TextPopup(Clone)/text: クレジット"));
		Assert.Contains(options[1], l => l.StartsWith("Canvas/Popups/TextPopup(Clone)/text: 利用規約"));
		Assert.Contains(options[2], l => l.StartsWith("Canvas/Popups/TextPopup(Clone)/text: 特定商取引法に基づく表記"));
		// All three toggles are saved off at once, before the game is closed.
		Assert.Contains("{\"bgmEnable\":false,\"seEnable\":false,\"noticeEnable\":false", game.Load("UserSettingData"));

		// The next start is muted and schedules nothing; BGM back on plays the stage's track and
		// notices back on schedule the fever-ready and come-back ones.
		output = game.Run("wait 1", "BGM.get_Mute", "SE.get_Mute", "OptionScreen.Show", "toggle OptionScreen.bgm",
			"BGM.get_Mute", "SoundManager.get_CurrentBgm", "toggle OptionScreen.notice");
		lines = Lines(output);
		// Both mutes start True; BGM then unmutes and the stage track plays at once.
		Assert.Equal(new[] { "True", "True", "False", "Sound(Sound/BGM/Bgm001) (Sound)" },
			lines.Where(l => l == "True" || l == "False" || l.StartsWith("Sound(")));
		var scheduled = lines.Select((l, i) => (l, i)).Where(p => p.l.StartsWith("NativeToolkit ScheduleLocalNotification id="));
		// Four notices, all scheduled after the track line, show that nothing was scheduled at
		// start while notices were off.
		Assert.Equal(4, scheduled.Count());
		Assert.True(scheduled.First().i > lines.IndexOf("Sound(Sound/BGM/Bgm001) (Sound)"));
		Assert.Contains("\"noticeEnable\":true", game.Load("UserSettingData"));
	}

	[Fact]
	public void SerialCodePaysItsItemsOnce()
	{
		using var game = Battle(WAITING);
		// Codes tried in order: empty, unknown, GIFT0001, then GIFT0001 again from a reopened
		// popup; GIFT0002 is entered last without a `screen`.
		var output = game.Run("wait 1", "OptionScreen.Show", "OptionScreen.OnClickSerialCodeButton",
			"type SerialCodePopup.serialCode", "SerialCodePopup.OnClickCompleteButton", "screen", "Alert.OnClickCloseButton",
			"type SerialCodePopup.serialCode GIFT9999", "SerialCodePopup.OnClickCompleteButton", "screen", "Alert.OnClickCloseButton",
			"type SerialCodePopup.serialCode GIFT0001", "SerialCodePopup.OnClickCompleteButton", "screen", "Alert.OnClickCloseButton",
			"OptionScreen.OnClickSerialCodeButton", "type SerialCodePopup.serialCode GIFT0001",
			"SerialCodePopup.OnClickCompleteButton", "screen", "Alert.OnClickCloseButton", "Finisher.get_AttackLevel", "Finisher.get_PowerLevel",
			"Fever.IsReady", "type SerialCodePopup.serialCode GIFT0002", "SerialCodePopup.OnClickCompleteButton",
			"Fever.IsReady");
		const string FAILED = "Canvas/Popups/Alert(Clone)/message: シリアルコードが正しくないか、使用済みです";
		const string PAID = "Canvas/Popups/Alert(Clone)/message: シリアルコードの報酬を受け取りました";
		// Each block has one popup line, so Single picks that block's alert message.
		Assert.Equal(new[] { FAILED, FAILED, PAID, FAILED }, Screens(output).Select(s => s.Single(l => l.StartsWith("Canvas/Popups/"))));
		// GIFT0001 raises attack and power limit once; GIFT0002's fever item readies fever.
		Assert.Equal(new[] { "2", "2", "False", "True" }, Lines(output).Where(l => l == "2" || l == "True" || l == "False"));
		// Paid codes are recorded by id, so a second GIFT0001 is refused.
		Assert.Contains("\"receivedSerialCodeReward\":[1,2]", game.Load("UserData"));
	}

	[Fact]
	public void InBattleTwitterPaysOnPostAndLineOnReturn()
	{
		using var game = Battle(WAITING);
		// A Twitter share pays at once: fever is ready and the enemy count is at its maximum
		// before any pause.
		var output = game.Run("wait 1", "StageScreen.OnTwitterButtonClick", "Fever.IsReady", "Stage.IsEnemyMax");
		Assert.Equal(new[] { "True", "True" }, Lines(output).Where(l => l == "True" || l == "False"));
		Assert.Contains("\"todayTwitterShareRewardCount\":1,", game.Load("UserData"));

		// Fever is reset to waiting so the LINE payout can be told apart from the Twitter one.
		game.Save("UserFeverData", WAITING);
		output = game.Run("wait 1", "StageScreen.OnLineButtonClick", "Fever.IsReady", "pause", "resume",
			"Fever.IsReady", "Stage.IsEnemyMax");
		Assert.Contains(Lines(output), l => l.StartsWith("LINE Post: "));
		// LINE pays only on returning to the app: fever is not ready until the pause and resume.
		Assert.Equal(new[] { "False", "True", "True" }, Lines(output).Where(l => l == "True" || l == "False"));
		Assert.Contains("\"todayLineShareRewardCount\":1,", game.Load("UserData"));

		// A LINE share in fever pays nothing, yet it is counted.
		game.Save("UserFeverData", STARTED);
		Assert.Contains("lineShare count=2", game.Run("wait 1", "StageScreen.OnLineButtonClick"));
		Assert.Contains("\"lineShareCount\":2", game.Load("UserShareData"));
	}

	[Theory]
	[InlineData(0, true)]    // collection shares pay nothing
	[InlineData(3, false)]   // three a day each, then nothing
	public void SharesThatPayNothing(int todayRewards, bool fromCollection)
	{
		// Stamping the last reward times with the current time makes the saved counts count as
		// today's.
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		// The collection's share buttons show only in endless mode.
		using var game = Battle(WAITING, stage: fromCollection ? 25 : 2, user: string.Format(
			",\"todayTwitterShareRewardCount\":{0},\"lastTwitterShareRewardTime\":{1},\"todayLineShareRewardCount\":{0},\"lastLineShareRewardTime\":{1}",
			todayRewards, now));
		var screen = fromCollection ? "CollectionItemScreen" : "StageScreen";
		// "wait 0" keeps the battle path free of a screen change, so both paths send the same
		// commands after it.
		var output = game.Run("wait 1", fromCollection ? "StageScreen.OnCollectionItemButtonClick" : "wait 0",
			screen + ".OnTwitterButtonClick", screen + ".OnLineButtonClick", "pause", "resume", "Fever.IsWaiting");
		var lines = Lines(output);
		Assert.Contains(lines, l => l.StartsWith("Twitter Post: "));
		Assert.Contains(lines, l => l.StartsWith("LINE Post: "));
		// Fever still waiting after pause and resume means neither share paid.
		Assert.Equal("True", lines.Last(l => l == "True" || l == "False"));
		var user = game.Load("UserData");
		Assert.Contains(string.Format("\"todayTwitterShareRewardCount\":{0},", todayRewards), user);
		Assert.Contains(string.Format("\"todayLineShareRewardCount\":{0},", todayRewards), user);
	}

	[Theory]
	[InlineData(WAITING, true, "1:10 2:1440 3:4320 4:7200")]
	[InlineData(READY, true, "2:1440 3:4320 4:7200")]
	[InlineData(STARTED, true, "1:31 2:1440 3:4320 4:7200")]
	[InlineData(WAITING, false, "")]
	public void NoticesAreScheduledAtStartFromFeverAndTheSetting(string fever, bool enabled, string expected)
	{
		using var game = Battle(fever);
		// Settings are written before the run so the schedule is made at start, not after a
		// toggle.
		game.Save("UserSettingData", "{\"bgmEnable\":true,\"seEnable\":true,\"noticeEnable\":" + (enabled ? "true" : "false") + ",\"systemLanguage\":22}");
		var scheduled = Lines(game.Run("wait 0"))
			.Where(l => l.StartsWith("NativeToolkit ScheduleLocalNotification id="))
			.Select(l => l.Split(' ')[2].Substring(3) + ":" + l.Split(' ')[4]);
		Assert.Equal(expected, string.Join(" ", scheduled));
	}

	[Fact]
	public void AdsFollowScreensPopupsAndLeavingTheApp()
	{
		using var game = Battle(WAITING);
		var output = game.Run("wait 1", "StageScreen.OnShopButtonClick", "StageScreen.OnHomeButtonClick",
			"StageScreen.OnCollectionItemButtonClick", "StageScreen.OnHomeButtonClick", "StageScreen.OnShopButtonClick",
			"StageScreen.OnHomeButtonClick", "OptionScreen.Show", "OptionScreen.OnClickCloseButton", "pause", "resume");
		var lines = Lines(output);
		// The interstitial ad is set up at start, before any screen change.
		Assert.Contains("ADG initADG SP scale=1", lines);
		var ads = lines.Where(l => l == "ADG showInterADG" || l.StartsWith("AMoAd Show") || l.StartsWith("AMoAd Hide"));
		// The native ad shows in battle and hides on the shop, collection and option screens; the
		// third screen change shows an interstitial only when it lands home; so do leaving and
		// coming back to the app.
		Assert.Equal(new[] {
			"AMoAd Show HetohetoNative",
			"AMoAd Hide HetohetoNative", "AMoAd Show HetohetoNative",
			"AMoAd Hide HetohetoNative", "AMoAd Show HetohetoNative",
			"AMoAd Hide HetohetoNative", "ADG showInterADG", "AMoAd Show HetohetoNative",
			"AMoAd Hide HetohetoNative", "AMoAd Show HetohetoNative",
			"ADG showInterADG", "ADG showInterADG",
		}, ads);
	}

	[Fact]
	public void BgmFollowsStoryStageFeverAndResult()
	{
		using var game = new GameRun();
		// A fresh GameRun with no saves is in the story opening, whose track plays after three
		// waits.
		Assert.Contains("Sound(Sound/BGM/Bgm006) (Sound)", Lines(game.Run("wait 3", "SoundManager.get_CurrentBgm")));

		// Stage 24 with fever ready and one hit point left: a full finisher ends it.
		using var battle = Battle(READY, stage: 24, hp: "1");
		// A power value of 30 is a full finisher here, enough with fever to win against one hit
		// point.
		battle.Save("UserFinisherData", "{\"attackLevel\":1,\"powerLevel\":1,\"powerValue\":30}");
		var output = battle.Run("wait 1", "SoundManager.get_CurrentBgm", "SoundManager.GetAudioClip Sound/SE/Se021",
			"StageScreen.OnFeverButtonClick", "wait 1", "SoundManager.get_CurrentBgm", "SoundManager.GetAudioClip Sound/SE/Se021",
			"FinisherInputArea.OnDrag 320 300", "wait 8", "SoundManager.get_CurrentBgm");
		var lines = Lines(output);
		// Battle, fever and result each switch the track, in that order.
		Assert.Equal(new[] { "Sound(Sound/BGM/Bgm004) (Sound)", "Sound(Sound/BGM/Bgm007) (Sound)", "Sound(Sound/BGM/Bgm012) (Sound)" },
			lines.Where(l => l.StartsWith("Sound(")));
		// The fever start's sound played at the click, not before.
		Assert.True(lines.IndexOf("Se021 (UnityEngine.AudioClip)") > lines.IndexOf("Sound(Sound/BGM/Bgm004) (Sound)") + 1);
	}
}
