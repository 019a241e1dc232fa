/*
 * Keeps the player's kill counts and best single hit, loaded by Initialize and saved after every
 * change. Each change is saved first, then sent to the ranking service, then announced by event or
 * analytics.
 */
using UnityEngine;
using Generic.Events;

/// <summary>
/// 勇者の記録管理クラス
/// </summary>
public class Record : EventDispatcher, IInitialize
{
	private static Record instance;
	private Game.Data.UserRecordData data;

	/// <summary>
	/// 討伐数
	/// </summary>
	public long EnemyKillCount {
		get {
			return data.enemyKillCount;
		}
	}

	/// <summary>
	/// 侵攻数
	/// </summary>
	public long BossKillCount {
		get {
			return data.bossKillCount;
		}
	}

	/// <summary>
	/// 一撃
	/// </summary>
	public long MaxDamage {
		get {
			return data.maxDamage;
		}
	}

	// 勇者の記録管理クラスのシングルトンインスタンスを取得
	public static Record Instance { get { if (instance == null) { instance = new Record (); } return instance; } }

	/// <summary>
	/// 初期化処理
	/// </summary>
	public override void Initialize ()
	{
		// Must run before any getter or Add call, since they all read data.
		data = Game.Data.SaveDataManager.Instance.Load<Game.Data.UserRecordData> ();
	}

	/// <summary>
	/// 討伐数を加算する
	/// </summary>
	/// <param name="value">加算する値</param>
	public void AddEnemyKillCount (int value)
	{
		// Counts stop at 999999999999999999; e.g. adding 5 to 999999999999999997 leaves exactly
		// that cap.
		data.enemyKillCount += value;
		if (data.enemyKillCount > 999999999999999999) {
			data.enemyKillCount = 999999999999999999;
		}
		Save ();

		LobiRanking.Instance.SendRanking ("enemy_kill_count", data.enemyKillCount, false);

		DispatchEvent (new RecordEvent ("update_enemy_killcount"));
	}

	/// <summary>
	/// 侵攻数を加算する
	/// </summary>
	/// <param name="value">加算する値</param>
	public void AddBossKillCount (int value)
	{
		data.bossKillCount += value;
		if (data.bossKillCount > 999999999999999999) {
			data.bossKillCount = 999999999999999999;
		}
		Save ();

		LobiRanking.Instance.SendRanking ("boss_kill_count", data.bossKillCount, false);

		// Boss kills are reported to analytics; no RecordEvent is dispatched here.
		GameAnalytics.BossKillCount (data.bossKillCount);
	}

	/// <summary>
	/// 一撃を記録する
	/// </summary>
	/// <param name="value">記録</param>
	public void SetMaxDamage (long value)
	{
		// Only a strictly larger value is kept: with 500 stored, 500 does nothing, while 501
		// replaces it, saves, ranks and dispatches.
		if (value <= data.maxDamage) {
			// 記録以下なら何もしない
			return;
		}

		data.maxDamage = value;
		Save ();

		LobiRanking.Instance.SendRanking ("max_damage", value, false);

		DispatchEvent (new RecordEvent ("update_max_damage"));
	}

	/// <summary>
	/// セーブデータを保存する
	/// </summary>
	public void Save ()
	{
		data.Save ();
	}
}
