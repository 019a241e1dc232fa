using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The start and a second start, the stories, tutorials 1 to 7 and the debug setting scene.
/// </summary>
public class StartStoryTutorialTests
{
	private const string BALLOON = "Canvas/Screens/StoryScreen/Balloon/message";
	private const string TUTORIAL = "Canvas/Screens/TutorialScreen/message";
	private const string NEXT = "Canvas/Screens/TutorialScreen/NextButton/label";
	private const string CLOSE = "Canvas/Screens/TutorialScreen/CloseButton/label";
	private const string BOSS_NAME = "Canvas/Screens/StageScreen/Header/BossName";
	private const string BOSS_HITPOINT = "Canvas/Screens/StageScreen/Header/BossLifeGauge/valueText";
	private const string MONEY = "Canvas/Footer/StageFooter/Money/money";
	private const string KILL_COUNT = "Canvas/Screens/StageScreen/Header/KillCount";
	private const string FEVER_TIME = "Canvas/Footer/StageFooter/FeverButton/Balloon/Time";

	private const string TAP = "AttackInputArea.OnAttack 125 702";
	private const string SWIPE = "FinisherInputArea.OnDrag 320 300";

	[Fact]
	public void NewGame_PlaysTheOpeningThenStage1_AndASecondStartGoesOnWhereItStopped()
	{
		using var game = new GameRun();
		string[] first = Play(game,
			"wait 3", "screen",
			"StoryScreen.OnClick", "screen", "StoryScreen.OnClick", "screen", "StoryScreen.OnClick", "screen",
			"StoryScreen.OnClick", "wait 8", "screen",
			"TutorialScreen.OnClickNextButton", "screen",
			"TutorialScreen.OnClickPrevButton", "screen",
			"TutorialScreen.OnClickNextButton", "TutorialScreen.OnClickCloseButton", "screen",
			"wait 25", TAP, "wait 3", "screen",
			"TutorialScreen.OnClickNextButton", "screen",
			"TutorialScreen.OnClickCloseButton", "wait 10", "screen");

		// The opening story, one line a tap, then stage 1 with the attack tutorial (tutorial 1).
		Assert.Equal("ここが魔王の城か……！", Text(first[0], BALLOON));
		Assert.Null(Text(first[0], BOSS_NAME));
		Assert.Equal("気をつけて！敵がいっぱいいるよ！", Text(first[1], BALLOON));
		Assert.Equal("よく来たな、勇者よ！", Text(first[2], BALLOON));
		Assert.Equal("画面をタップして敵をやっつけよう！", Text(first[3], BALLOON));
		Assert.Null(Text(first[4], BALLOON));
		Assert.Equal("スライム", Text(first[4], BOSS_NAME));
		AssertTutorial(first[4], "画面をタップして敵を倒そう！", next: true, close: false);
		AssertTutorial(first[5], "敵を倒すとお金とパワーが手に入るよ", next: false, close: true);
		AssertTutorial(first[6], "画面をタップして敵を倒そう！", next: true, close: false);
		Assert.Null(Text(first[7], TUTORIAL));

		// Once the field is full, a tap's first power drop with fever ready begins the fever tutorial (tutorial 2); its close
		// starts the fever.
		AssertTutorial(first[8], "フィーバーの準備ができた！", next: true, close: false);
		AssertTutorial(first[9], "フィーバーボタンを押すとお金がたくさん手に入るよ", next: false, close: true);
		string stopped = first[10];
		Assert.Null(Text(stopped, TUTORIAL));
		Assert.StartsWith("RESTTIME:", Text(stopped, FEVER_TIME));
		Assert.Equal("[1,2]", Saved(game, "UserTutorialData", "completeTutorials"));
		string enemies = Saved(game, "UserStageData", "enemies");
		Assert.Contains("{\"type\":1}", enemies);

		// A second start: stage 1 again at once, no story and no tutorial, with the same money, kill
		// count, fever time and enemies.
		string[] second = Play(game, "wait 0.1", "screen", "wait 2", "screen");
		Assert.Null(Text(second[0], BALLOON));
		Assert.Equal("スライム", Text(second[0], BOSS_NAME));
		foreach (var path in new[] { MONEY, KILL_COUNT, FEVER_TIME }) {
			Assert.Equal(Text(stopped, path), Text(second[0], path));
		}
		Assert.Null(Text(second[1], TUTORIAL));
		Assert.Equal(enemies, Saved(game, "UserStageData", "enemies"));
	}

	/// <summary>A tap the scene does not let through is refused: the story's tap area during the
	/// opening fade (line 1 stays), the tutorial's close button before its last step, the field
	/// under the tutorial's dim layer (tutorial 1 is not done, no enemy is killed).</summary>
	[Fact]
	public void TapsOnWhatIsHiddenOrCoveredAreRefused()
	{
		using var game = new GameRun();
		var output = game.Run("StoryScreen.OnClick", "wait 3", "screen", "StoryScreen.OnClick", "StoryScreen.OnClick",
			"StoryScreen.OnClick", "StoryScreen.OnClick", "wait 8", "TutorialScreen.OnClickCloseButton", TAP, "screen");
		Assert.Contains("error: StoryScreen.OnClick: Canvas/Screens/StoryScreen/InputArea is not shown", output);
		Assert.Contains(BALLOON + ": ここが魔王の城か……！", output);
		Assert.Contains("error: TutorialScreen.OnClickCloseButton: Canvas/Screens/TutorialScreen/CloseButton is not shown", output);
		Assert.Contains("error: " + TAP + ": covered by Canvas/Screens/TutorialScreen/Dim", output);
		Assert.Contains(KILL_COUNT + ": 討伐数：0", output);
		Assert.False(System.IO.File.Exists(game.SaveFolder + "/UserTutorialData.es2"));
	}

	[Fact]
	public void Stories_TheStageCompleteAndTheNextStageStartStoriesPlayLineByLine_AndASecondStartReplaysAnUnreadStartStory()
	{
		using var game = Prepared(stageId: 1, bossId: 1, hitpoint: 100, power: 30, tutorials: "1,2,3");
		string[] shown = Play(game,
			"wait 1", SWIPE, "wait 8", "ResultScreen.OnConfirmButton", "ResultScreen.OnNextButtonClick", "wait 3", "screen",
			"quick StoryScreen.OnClick", "StoryScreen.OnClick", "screen",
			"StoryScreen.OnClick", "wait 3", "screen");
		Assert.Equal("ぐぬぬ……覚えておれ！", Text(shown[0], BALLOON));
		// A second tap at once (within half a second) is ignored.
		Assert.Equal("まだ先は長いぞ。", Text(shown[1], BALLOON));
		// Stage 2's start story follows stage 1's complete story.
		Assert.Equal("次の相手はこのゴブリン様だ！", Text(shown[2], BALLOON));
		Assert.Equal(2, Saved<int>(game, "UserStageData", "stageId"));

		// Left in the start story: the next start plays it again from its first line, then stage 2.
		string[] again = Play(game,
			"wait 3", "screen", "StoryScreen.OnClick", "screen", "StoryScreen.OnClick", "wait 3", "screen");
		Assert.Equal("次の相手はこのゴブリン様だ！", Text(again[0], BALLOON));
		Assert.Equal("何度でもやっつけてやる！", Text(again[1], BALLOON));
		Assert.Null(Text(again[2], BALLOON));
		Assert.Equal("ゴブリン", Text(again[2], BOSS_NAME));
		Assert.Equal("[1,2,3]", Saved(game, "UserData", "readStoryIds"));
	}

	[Fact]
	public void FinisherTutorial_BeginsAtFullCharge_AndOnlyItsCompletionLetsTheFinisherFire()
	{
		// The fever tutorial is not done, but fever is waiting: the power drops don't begin it, and
		// one that arrives while the finisher tutorial runs leaves that tutorial as it is.
		using var game = Prepared(stageId: 1, bossId: 1, hitpoint: 1500, power: 28, tutorials: "1");
		string[] shown = Play(game,
			"wait 3", TAP, "wait 3", "screen",
			"Tutorial.Begin 2", "wait 3", "screen",
			"TutorialScreen.OnClickNextButton", "TutorialScreen.OnClickNextButton", "screen",
			"TutorialScreen.OnClickCloseButton", SWIPE, "wait 3", "screen");
		AssertTutorial(shown[0], "パワーが満タンになった！", next: true, close: false);
		Assert.Equal("1500", Text(shown[1], BOSS_HITPOINT));
		AssertTutorial(shown[2], "フィニッシャーで魔王にダメージを与えよう", next: false, close: true);
		Assert.Null(Text(shown[3], TUTORIAL));
		Assert.NotEqual("1500", Text(shown[3], BOSS_HITPOINT));
		Assert.Equal("[1,3]", Saved(game, "UserTutorialData", "completeTutorials"));
	}

	[Fact]
	public void FinisherTutorial_LeftUnfinishedAtFullCharge_BeginsAgainAtTheNextStart()
	{
		using var game = Prepared(stageId: 1, bossId: 1, hitpoint: 1500, power: 30, tutorials: "1,2");
		AssertTutorial(Play(game, "wait 3", "screen")[0], "パワーが満タンになった！", next: true, close: false);
	}

	[Fact]
	public void FeverTutorial_APowerDropWhileATutorialRunsNeitherReplacesNorRestartsIt()
	{
		// Fever is ready: the full charge's drop begins the finisher tutorial, and a drop's begin of the
		// fever tutorial (Tutorial.Begin 2) leaves it; after it a drop begins the fever tutorial, and
		// a drop that lands during it (the dim layer takes the taps) leaves that at its step.
		using var game = Prepared(stageId: 1, bossId: 1, hitpoint: 1500, power: 27, tutorials: "1");
		game.Save("UserFeverData", "{\"remainingTime\":30,\"feverTimeLevel\":1,\"status\":2}");
		string[] shown = Play(game,
			"wait 3", TAP, "wait 3", "Tutorial.Begin 2", "screen",
			"TutorialScreen.OnClickNextButton", "TutorialScreen.OnClickNextButton", "TutorialScreen.OnClickCloseButton", SWIPE,
			"AttackInputArea.OnAttack 300 540", "wait 3", "TutorialScreen.OnClickNextButton", "Tutorial.Begin 2", "screen");
		AssertTutorial(shown[0], "パワーが満タンになった！", next: true, close: false);
		AssertTutorial(shown[1], "フィーバーボタンを押すとお金がたくさん手に入るよ", next: false, close: true);
	}

	[Fact]
	public void ShopAndCollectionTutorials_BeginAtTheBattlesAfterStage1_AndTheShopTutorialEndsInTheShop()
	{
		using var game = Prepared(stageId: 2, bossId: 2, hitpoint: 3300, power: 0, tutorials: "1,2,3", startEffect: false);
		game.Save("UserCashierData", "{\"level\":1,\"money\":1000}");
		string[] first = Play(game,
			"wait 5", "screen", "StageScreen.OnShopButtonClick", "screen", "ShopScreen.OnAttackLevelUpButtonClick");
		// One message and no buttons: the lifted shop button is the way on.
		AssertTutorial(first[0], "ショップでお金を使って強化しよう！", next: false, close: false);
		Assert.Null(Text(first[1], TUTORIAL));
		Assert.Equal("いらっしゃい！何を強化する？", Text(first[1], "Canvas/Screens/ShopScreen/message"));
		Assert.Equal("[1,2,3,4]", Saved(game, "UserTutorialData", "completeTutorials"));

		// The next battle brings the collection tutorial, not the shop's again; the level and money
		// bought are kept.
		string[] second = Play(game,
			"wait 2", "screen", "TutorialScreen.OnClickNextButton", "TutorialScreen.OnClickCloseButton", "screen",
			"StageScreen.OnShopButtonClick", "screen");
		AssertTutorial(second[0], "魔王を倒すとアイテムが手に入るよ", next: true, close: false);
		Assert.Null(Text(second[1], TUTORIAL));
		Assert.Equal("攻撃力 Lv.2", Text(second[2], "Canvas/Screens/ShopScreen/goodsAttack/level"));
		Assert.Equal("所持金900", Text(second[2], "Canvas/Screens/ShopScreen/Money"));
		Assert.Equal("[1,2,3,4,5]", Saved(game, "UserTutorialData", "completeTutorials"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EndlessModeTutorial_BeginsInTheEndlessStageWithASenior_AndChainsIntoTheDropItemTutorial(bool senior)
	{
		using var game = Prepared(stageId: 25, bossId: 25, hitpoint: 99999, power: 0, tutorials: "1,2,3,4,5", startEffect: false, enemyType: senior ? 2 : 1);
		string[] shown = Play(game, senior
			? new[] { "wait 5", "screen", "TutorialScreen.OnClickNextButton", "TutorialScreen.OnClickCloseButton", "screen",
				"TutorialScreen.OnClickCloseButton", "screen" }
			: new[] { "wait 5", "screen" });
		if (senior) {
			AssertTutorial(shown[0], "ここからはエンドレスモード！", next: true, close: false);
			AssertTutorial(shown[1], "強い敵を倒すとアイテムを落とすことがあるよ", next: false, close: true);
			Assert.Null(Text(shown[2], TUTORIAL));
			Assert.Equal("[1,2,3,4,5,6,7]", Saved(game, "UserTutorialData", "completeTutorials"));
		} else {
			// A full field of normal enemies: no senior yet, so the tutorial waits.
			Assert.Null(Text(shown[0], TUTORIAL));
			Assert.Equal("[1,2,3,4,5]", Saved(game, "UserTutorialData", "completeTutorials"));
		}

		// Never again, on the next start's battle.
		Assert.Null(Text(Play(game, "wait 2", "screen")[0], TUTORIAL));
	}

	[Fact]
	public void DropItemTutorial_LeftUnfinishedAfterTheEndlessModeTutorial_BeginsAgainAtTheNextStart()
	{
		using var game = Prepared(stageId: 25, bossId: 25, hitpoint: 99999, power: 0, tutorials: "1,2,3,4,5,6", enemyType: 2);
		AssertTutorial(Play(game, "wait 3", "screen")[0], "強い敵を倒すとアイテムを落とすことがあるよ", next: false, close: true);
	}

	[Fact]
	public void DebugSettingScene_ShowsFpsDeviceModelAndScreenSize()
	{
		using var game = new GameRun();
		string shown = game.RunScene("DebugSetting", "wait 2", "screen");
		Assert.Equal("FPS:30", Text(shown, "Canvas/FPSCounter/text"));
		Assert.False(string.IsNullOrEmpty(Text(shown, "Canvas/DeviceModel/text")));
		Assert.Equal("640x1136", Text(shown, "Canvas/ScreenSize/text"));
	}

	/// <summary>
	/// A save in battle (or before the stage's start effect) after the opening, with every slot
	/// holding an enemy of that type and fever waiting.
	/// </summary>
	private static GameRun Prepared(int stageId, int bossId, long hitpoint, int power, string tutorials, bool startEffect = true, int enemyType = 1)
	{
		var game = new GameRun();
		string enemies = string.Join(",", Enumerable.Repeat("{\"type\":" + enemyType + "}", 45));
		game.Save("UserData", "{\"openingComplete\":true,\"status\":2,\"readStoryIds\":[1]}");
		game.Save("UserStageData", "{\"stageId\":" + stageId + ",\"enemies\":[" + enemies + "],\"startEffectComplete\":" + (startEffect ? "true" : "false") + "}");
		game.Save("UserBossData", "{\"id\":" + bossId + ",\"level\":" + stageId + ",\"hitpiont\":\"" + hitpoint + "\",\"maxHitpoint\":\"" + hitpoint + "\",\"endressBossData\":[]}");
		game.Save("UserFinisherData", "{\"attackLevel\":1,\"powerLevel\":1,\"powerValue\":" + power + "}");
		game.Save("UserFeverData", "{\"remainingTime\":30,\"waitingTime\":1800,\"feverTimeLevel\":1,\"status\":0}");
		game.Save("UserTutorialData", "{\"completeTutorials\":[" + tutorials + "]}");
		return game;
	}

	private static void AssertTutorial(string screen, string message, bool next, bool close)
	{
		Assert.Equal(message, Text(screen, TUTORIAL));
		Assert.Equal(next, Text(screen, NEXT) != null);
		Assert.Equal(close, Text(screen, CLOSE) != null);
	}

	/// <summary>
	/// Runs the commands (a start of the app) and gives what each `screen` among them printed, in
	/// order; a command printing a value follows each, to part them.
	/// </summary>
	private static string[] Play(GameRun game, params string[] commands)
	{
		string output = game.Run(commands.SelectMany(c => c == "screen" ? new[] { c, "Stage.get_StageId" } : new[] { c }).ToArray());
		Assert.DoesNotContain("error:", output);
		var screens = new System.Collections.Generic.List<string>();
		string current = null;
		foreach (var line in output.Split('\n')) {
			if (line.StartsWith("Canvas/")) {
				current = (current ?? "") + line + "\n";
			} else if (current != null) {
				screens.Add(current);
				current = null;
			}
		}
		if (current != null) {
			screens.Add(current);
		}
		return screens.ToArray();
	}

	/// <summary>The text shown at that path, or null when it isn't shown.</summary>
	private static string Text(string screen, string path)
	{
		var match = Regex.Match(screen, "^" + Regex.Escape(path) + ": (.*)$", RegexOptions.Multiline);
		return match.Success ? match.Groups[1].Value : null;
	}

	private static string Saved(GameRun game, string key, string field)
	{
		return Newtonsoft.Json.Linq.JObject.Parse(game.Load(key))[field].ToString(Newtonsoft.Json.Formatting.None);
	}

	private static T Saved<T>(GameRun game, string key, string field)
	{
		return Newtonsoft.Json.Linq.JObject.Parse(game.Load(key))[field].ToObject<T>();
	}
}
