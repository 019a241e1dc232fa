using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The battle, the finisher, stage complete, endless mode, fever, the movie and review rewards
/// and the records, each from a prepared save in battle.
/// </summary>
public class BattleTests
{
	private const string WAITING = "{\"status\":0,\"waitingTime\":1000,\"feverTimeLevel\":1,\"remainingTime\":30}";
	private const string STARTED = "{\"status\":1,\"feverTimeLevel\":1,\"remainingTime\":30}";
	private const string SWIPE = "FinisherInputArea.OnDrag 320 300";

	/// <summary>Five taps, each between three enemy slots of a full field (rows 1-4).</summary>
	private static readonly string[] TAPS = {
		"AttackInputArea.OnAttack 157 670", "AttackInputArea.OnAttack 287 670", "AttackInputArea.OnAttack 417 670",
		"AttackInputArea.OnAttack 157 540", "AttackInputArea.OnAttack 287 540",
	};

	/// <summary>
	/// A game after the opening with every tutorial done, in battle on this stage against its boss
	/// (boss = stage; the endless stage's own boss is 25), with enemies of this type on the field.
	/// </summary>
	private static GameRun Battle(int stage, string fever = WAITING, string hp = "100000", string max = "100000",
		int enemies = 0, int enemyType = 1, int power = 0, int powerLevel = 1, int feverCount = 0, int level = 1, string boss = "")
	{
		var game = new GameRun();
		var field = string.Join(",", Enumerable.Repeat("{\"type\":" + enemyType + "}", enemies));
		game.Save("UserData", "{\"openingComplete\":true,\"status\":2,\"readStoryIds\":[1]}");
		game.Save("UserTutorialData", "{\"completeTutorials\":[1,2,3,4,5,6,7]}");
		game.Save("UserStageData", "{\"stageId\":" + stage + ",\"enemies\":[" + field + "],\"feverCount\":" + feverCount
			+ ",\"startEffectComplete\":true}");
		game.Save("UserBossData", "{\"id\":" + stage + ",\"level\":" + (stage == 25 ? level : stage) + ",\"hitpiont\":\"" + hp
			+ "\",\"maxHitpoint\":\"" + max + "\",\"endressBossData\":[" + boss + "]}" );
		game.Save("UserFeverData", fever);
		game.Save("UserFinisherData", "{\"attackLevel\":1,\"powerLevel\":" + powerLevel + ",\"powerValue\":" + power + "}");
		return game;
	}

	/// <summary>The values the commands printed (lines that are only a number or a bool), in order.</summary>
	private static List<string> Printed(string output)
	{
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => Regex.IsMatch(l, @"^(True|False|-?[\d.]+)$")).ToList();
	}

	private static int EnemyCount(GameRun game)
	{
		return Regex.Matches(game.Load("UserStageData"), "\"type\"").Count;
	}

	[Theory]
	[InlineData(WAITING, 8, 14)]
	[InlineData(STARTED, 45, 45)]
	public void EnemiesEnterOnTheTimerFasterInFeverUpToAFullField(string fever, int least, int most)
	{
		using var game = Battle(2, fever);
		game.Run("wait 6", "Stage.Save");
		Assert.InRange(EnemyCount(game), least, most);
	}

	[Fact]
	public void ATapKillsTheEnemiesUnderItForMoneyPowerAndKillCount()
	{
		using var game = Battle(2, enemies: 45, powerLevel: 100);
		var output = game.Run(new[] { "wait 3" }.Concat(TAPS).Concat(new[] { "screen", "Finisher.get_PowerValue", "Cashier.get_Money", "pause" }).ToArray());
		int kills = int.Parse(Regex.Match(output, "KillCount: 討伐数：(\\d+)").Groups[1].Value);
		Assert.True(kills >= 45, output);
		Assert.Equal(kills.ToString(), Printed(output)[^2]);
		Assert.Contains("Lobi SendRanking enemy_kill_count " + kills, output);
		Assert.DoesNotContain("Money/money: 所持金 0\n", output);
		// Leaving the app keeps what the taps earned.
		Assert.Equal(Printed(output).TakeLast(2), Printed(game.Run("Finisher.get_PowerValue", "Cashier.get_Money")));
	}

	[Fact]
	public void SeniorsDropCollectionItemsThatAreKept()
	{
		using var game = Battle(2, enemies: 45, enemyType: 2);
		var output = game.Run(new[] { "wait 3" }.Concat(TAPS).Concat(new[] { "screen", "wait 11" }).ToArray());
		Assert.Contains("CollectionItemGetEffect/Cutin/Message: アイテムを手に入れた！", output);
		Assert.Matches("\"collectionItems\":\\[\\{\"id\":\\d+,\"count\":[1-9]", game.Load("UserData"));
	}

	[Fact]
	public void AFullChargeSwipeHitsTheBossRecordsMaxDamageAndTheMovieRewardReadiesFever()
	{
		using var game = Battle(1, hp: "1500", max: "1500", power: 30);
		var output = game.Run("wait 1", SWIPE, "wait 1", "screen", "wait 3", "screen", "MovieRewardScreen.OnClickYesButton",
			"Fever.IsReady", "Stage.IsEnemyMax", SWIPE, "wait 3", "Boss.get_Hitpoint");
		Assert.Contains("BossLifeGauge/valueText: 1199\n", output);
		Assert.Contains("Header/MaxDamage: 最大ダメージ：300\n", output);
		Assert.Contains("UpdateMaxDamgeEffect/Cutin/Message: 最大ダメージ更新！300", output);
		Assert.Contains("Lobi SendRanking max_damage 300", output);
		Assert.Contains("MovieRewardScreen/remainingTime: 残り", output);
		Assert.Contains("Adfurikun playMovieReward", output);
		// The second swipe has no charge: it does nothing.
		Assert.Equal(new[] { "True", "True", "1199.400" }, Printed(output));
	}

	/// <summary>While the movie reward is offered (here at a fever end) the stage takes no input: a
	/// charged swipe is refused and the boss keeps its hitpoints.</summary>
	[Fact]
	public void ASwipeWhileTheMovieRewardIsOfferedIsRefused()
	{
		using var game = Battle(7, "{\"status\":1,\"feverTimeLevel\":1,\"remainingTime\":2}", feverCount: 2, power: 30);
		var output = game.Run("wait 3", SWIPE, "wait 3", "Boss.get_Hitpoint");
		Assert.Contains("error: " + SWIPE + ": input is blocked (StageScreen)", output);
		Assert.Equal("100000", Printed(output).Last());
	}

	[Theory]
	[InlineData("MovieRewardScreen.OnClickNoButton")]
	[InlineData("wait 11")]
	public void TheMovieRewardCloses_OnNoOrTimeout_WithoutReward(string close)
	{
		using var game = Battle(1, hp: "1500", max: "1500", power: 30);
		var output = game.Run("wait 1", SWIPE, "wait 4", "screen", close, "screen", "Fever.IsReady");
		Assert.Single(Regex.Matches(output, "MovieRewardScreen/remainingTime"));
		Assert.DoesNotContain("playMovieReward", output);
		Assert.Equal("False", Printed(output).Last());
		Assert.Contains("\"damageAfter80\":true", game.Load("MovieRewardData"));
	}

	[Fact]
	public void TheBossDeathShowsTheResultAndItsSharesPayOnceEach()
	{
		using var game = Battle(1, hp: "100", max: "1500", power: 30);
		var output = game.Run("wait 1", SWIPE, "wait 8", "screen", "ResultScreen.OnConfirmButton",
			"ResultScreen.OnClickTwitterButton", "Alert.OnClickCloseButton", "ResultScreen.OnClickTwitterButton", "Cashier.get_Money",
			"ResultScreen.OnClickLineButton", "pause", "resume", "pause", "resume", "Cashier.get_Money");
		Assert.Contains("Result/Money: 1000\n", output);
		Assert.Contains("Result/CollectionItem: スライムの武器", output);
		Assert.Contains("Result/Message: ステージ1クリア！", output);
		Assert.Contains("Lobi SendRanking boss_kill_count 1", output);
		// Income 10: Twitter pays 9000, LINE 6000, each once.
		Assert.Equal(new[] { "10000", "16000" }, Printed(output));
	}

	/// <summary>Next after stage 24's result plays its story, then the endless stage's story and
	/// the endless stage at level 1, whose clear gives no collection item (none is left shown from
	/// stage 24's).</summary>
	[Fact]
	public void NextAfterTheFinalStageGoesThroughItsStoryToTheEndlessStageWhoseResultHasNoItem()
	{
		using var game = Battle(24, hp: "100", max: "1500", power: 30, enemies: 45);
		game.Save("UserFinisherData", "{\"attackLevel\":600,\"powerLevel\":1,\"powerValue\":30}");
		var output = game.Run(new[] { "wait 1", SWIPE, "wait 8", "ResultScreen.OnNextButtonClick", "wait 3",
			"StoryScreen.OnClick", "screen", "StoryScreen.OnClick", "StoryScreen.OnClick", "wait 3",
			"StoryScreen.OnClick", "StoryScreen.OnClick", "wait 3", "screen", "Stage.get_StageId" }
			.Concat(TAPS).Concat(new[] { "wait 3", SWIPE, "wait 8", "screen" }).ToArray());
		Assert.Contains("StoryScreen/Balloon/message: ついに魔王を倒したぞ！", output);
		Assert.Contains("Header/BossName: 裏魔王", output);
		Assert.Contains("Header/BossLevel: 1階", output);
		Assert.Equal("25", Printed(output).Last());
		Assert.Contains("Result/Message: エンドレスクリア！", output);
		Assert.DoesNotContain("Result/CollectionItem", output.Substring(output.LastIndexOf("Result/Money")));
	}

	/// <summary>A stage with no story goes on to the next stage, by Next or by leaving the app on
	/// the result; the reward is kept either way.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AStageWithoutStoryGoesOnToTheNextStage(bool leaveOnResult)
	{
		using var game = Battle(3, hp: "100", max: "1500", power: 30);
		var output = game.Run("wait 1", SWIPE, "wait 8", leaveOnResult ? "quit" : "ResultScreen.OnNextButtonClick",
			"wait 3", "screen", "Stage.get_StageId", "Cashier.get_Money");
		if (leaveOnResult) {
			output = game.Run("wait 2", "screen", "Stage.get_StageId", "Cashier.get_Money");
		}
		Assert.Contains("Header/BossName: オーク", output);
		Assert.Equal(new[] { "4", "3000" }, Printed(output).TakeLast(2));
	}

	/// <summary>A second quick tap on Next is a repeat tap that the button ignores: one stage on.</summary>
	[Fact]
	public void TwoQuickTapsOnNextGoOnOneStage()
	{
		using var game = Battle(3, hp: "100", max: "1500", power: 30);
		var output = game.Run("wait 1", SWIPE, "wait 8", "quick ResultScreen.OnNextButtonClick", "ResultScreen.OnNextButtonClick",
			"wait 3", "Stage.get_StageId");
		Assert.Equal("4", Printed(output).Last());
	}

	/// <summary>Leaving the app on the result of a stage that has a complete story plays that story
	/// at the next start, and then the next stage.</summary>
	[Fact]
	public void LeavingOnTheResultKeepsTheStageCompleteStory()
	{
		using var game = Battle(1, hp: "100", max: "1500", power: 30);
		game.Run("wait 1", SWIPE, "wait 8");
		var output = game.Run("wait 3", "screen", "StoryScreen.OnClick", "StoryScreen.OnClick", "wait 4", "Stage.get_StageId");
		Assert.Contains("StoryScreen/Balloon/message: ぐぬぬ……覚えておれ！", output);
		Assert.Equal("2", Printed(output).Last());
	}

	/// <summary>The enemies on the field go on into the next stage as its enemies: killing them
	/// all there empties the stage's list, so none is left that the field no longer shows (a full
	/// field, where no new one finds a slot, and a part-full one, where none may enter twice; in
	/// fever, so that the field fills before the sweep).</summary>
	[Theory]
	[InlineData(45)]
	[InlineData(20)]
	public void TheFieldsEnemiesGoOnIntoTheNextStage(int enemies)
	{
		using var game = Battle(3, STARTED, hp: "100", max: "1500", power: 30, enemies: enemies);
		var sweep = new[] { 134, 69, 4, -61, -126, -191 }.SelectMany((y, row) => Enumerable.Range(0, row % 2 == 0 ? 7 : 8)
			.Select(j => "quick AttackInputArea.OnAttack " + (320 + (row % 2 == 0 ? -195 : -228) + 65 * j) + " " + (568 + y)));
		game.Run(new[] { "wait 1", SWIPE, "wait 8", "ResultScreen.OnNextButtonClick", "wait 9" }.Concat(sweep)
			.Concat(new[] { "quick Stage.Save" }).ToArray());
		Assert.Equal(0, EnemyCount(game));
	}

	/// <summary>The endless boss keeps its level: a clear pays by the level (costs at level + 29)
	/// and the boss comes back one level higher, also after a restart.</summary>
	[Fact]
	public void EndlessBossLevelsRiseWithEachClearAndTheRewardFollowsTheLevel()
	{
		using var game = Battle(25, hp: "100", max: "1500", power: 30, level: 3, boss: "{\"id\":25,\"level\":3}");
		var output = game.Run("wait 1", "screen", SWIPE, "wait 8", "Cashier.get_Money",
			"ResultScreen.OnNextButtonClick", "wait 3", "screen");
		Assert.Contains("Header/BossLevel: 3階", output);
		Assert.Equal("12800", Printed(output).Last());
		Assert.Contains("Header/BossName: 裏魔王", output);
		Assert.Contains("Header/BossLevel: 4階", output);
		Assert.Matches("\\{\"id\":25,\"level\":4\\}", game.Load("UserBossData"));

		output = game.Run("wait 2", "screen");
		Assert.Contains("Header/BossLevel: 4階", output);
		Assert.Matches("\\{\"id\":25,\"level\":4\\}", game.Load("UserBossData"));
	}

	/// <summary>Waiting counts down to ready; the button does nothing before. Fever brings its
	/// music and ends on time, back to the stage music, with the movie reward offered.</summary>
	[Fact]
	public void FeverGetsReadyStartsFromTheButtonAndEndsOnTime()
	{
		using var game = Battle(1, "{\"status\":0,\"waitingTime\":3,\"feverTimeLevel\":1,\"remainingTime\":30}");
		var output = game.Run("wait 1", "StageScreen.OnFeverButtonClick", "Fever.IsStarted", "wait 3", "screen",
			"StageScreen.OnFeverButtonClick", "wait 2", "screen", "Fever.IsStarted", "SoundManager.get_CurrentBgm",
			"wait 30", "Fever.IsWaiting", "SoundManager.get_CurrentBgm", "screen");
		Assert.Contains("FeverButton/Balloon/Time: フィーバー準備完了！", output);
		Assert.Contains("FeverButton/Balloon/Time: RESTTIME:00:2", output);
		Assert.Equal(new[] { "False", "True", "True" }, Printed(output));
		Assert.Contains("Sound(Sound/BGM/Bgm007)", output);
		Assert.Contains("Sound(Sound/BGM/Bgm001)", output.Substring(output.IndexOf("Sound(Sound/BGM/Bgm007)")));
		Assert.Contains("MovieRewardScreen/remainingTime: 残り", output);
	}

	/// <summary>Music turned back on in fever plays the fever's track, not the stage's it was
	/// turned off on; after the fever the wait counts down one second a second.</summary>
	[Fact]
	public void BgmBackOnInFeverPlaysItsTrackAndTheWaitAfterItCountsOneSecondASecond()
	{
		using var game = Battle(2, "{\"status\":2,\"feverTimeLevel\":1,\"remainingTime\":30}");
		var output = game.Run("wait 1", "OptionScreen.Show", "toggle OptionScreen.bgm", "OptionScreen.OnClickCloseButton",
			"StageScreen.OnFeverButtonClick", "wait 2", "OptionScreen.Show", "toggle OptionScreen.bgm",
			"SoundManager.get_CurrentBgm", "wait 35", "Fever.get_WaitingTime", "wait 10", "Fever.get_WaitingTime");
		Assert.Contains("Sound(Sound/BGM/Bgm007)", output);
		// Ten and a bit seconds apart (a command's own 0.6 s).
		Assert.InRange(int.Parse(Printed(output)[0]) - int.Parse(Printed(output)[1]), 10, 11);
	}

	/// <summary>The second fever's end offers the review on stage 6 (and not on stage 7, which
	/// offers the movie instead); a yes pays on the return to the app, once.</summary>
	[Theory]
	[InlineData(6, true)]
	[InlineData(7, false)]
	public void AFeverEndOffersTheReviewOnTheStagesThatNameIt(int stage, bool review)
	{
		using var game = Battle(stage, "{\"status\":1,\"feverTimeLevel\":1,\"remainingTime\":2}", feverCount: 2);
		var output = game.Run("wait 3", "screen", "ReviewScreen.OnClickYesButton", "pause", "resume",
			"Fever.IsReady", "Stage.IsEnemyMax");
		Assert.Equal(review, output.Contains("Application.OpenURL"));
		Assert.Equal(!review, output.Contains("MovieRewardScreen/remainingTime"));
		Assert.Equal(new[] { review.ToString(), review.ToString() }, Printed(output));
	}

	[Fact]
	public void TheShopReviewPaysFeverReadyAndAFullFieldOnTheReturnOnce()
	{
		using var game = Battle(2);
		var output = game.Run("wait 1", "StageScreen.OnShopButtonClick", "ShopScreen.OnClickReviewButton",
			"Fever.IsReady", "pause", "resume", "Fever.IsReady", "Stage.IsEnemyMax",
			// No second reward: once fever is started, another return leaves it started.
			"StageScreen.OnHomeButtonClick", "StageScreen.OnFeverButtonClick", "wait 2", "pause", "resume", "Fever.IsStarted");
		Assert.Equal(new[] { "False", "True", "True", "True" }, Printed(output));
		Assert.Contains("\"receivedReviewReward\":true", game.Load("UserData"));
	}

	/// <summary>Records are shown, kept across starts and sent to the ranking; a hit below the
	/// max damage leaves it.</summary>
	[Fact]
	public void RecordsAreShownKeptAndSentToTheRanking()
	{
		using var game = Battle(2, hp: "100", max: "1500", enemies: 45, power: 30);
		game.Save("UserRecordData", "{\"enemyKillCount\":100,\"bossKillCount\":4,\"maxDamage\":5000}");
		var output = game.Run("wait 3", "screen", TAPS[0], SWIPE, "wait 8");
		Assert.Contains("KillCount: 討伐数：100\n", output);
		Assert.Contains("MaxDamage: 最大ダメージ：5000\n", output);
		var kills = Regex.Match(output, "SendRanking enemy_kill_count (\\d+)").Groups[1].Value;
		Assert.True(int.Parse(kills) > 100);
		Assert.Contains("Lobi SendRanking boss_kill_count 5", output);
		Assert.DoesNotContain("max_damage", output);

		output = game.Run("wait 2", "screen", "Record.get_BossKillCount");
		Assert.Contains("KillCount: 討伐数：" + kills + "\n", output);
		Assert.Contains("MaxDamage: 最大ダメージ：5000\n", output);
		Assert.Equal("5", Printed(output).Last());
	}
}
