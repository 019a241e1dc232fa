/*
 * Decides when to offer a movie reward and grants it. IsShowFeverEnd and IsShowAfterBossDamage are
 * the two gates. The boss-damage gate also records which hit-point threshold fired in the shared
 * condition field. SaveDamageAfterFlag later turns that into a saved flag, so the threshold is not
 * offered again until ClearConditionFlags resets all four. Initialize must run first, since it
 * loads the saved flags that the other methods read.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using Generic.Events;
using Game.Data;

/// <summary>
/// ムービー報酬のデータ管理
/// </summary>
public class MovieReward : EventDispatcher
{
	private static MovieReward instance;
	/// <summary>
	/// Saved per-threshold flags; true means that threshold's offer was already used.
	/// </summary>
	private MovieRewardData data;
	/// <summary>
	/// Threshold chosen by the last IsShowAfterBossDamage call; it is None after any other gate
	/// runs or after saving.
	/// </summary>
	private MovieRewardCondition condition;

	// 表示条件
	private enum MovieRewardCondition
	{
		None,
		DamageAfter80,
		DamageAfter60,
		DamageAfter40,
		DamageAfter20,
	}

	// ムービー報酬のシングルトンインスタンスを取得
	public static MovieReward Instance { get { if (instance == null) { instance = new MovieReward (); } return instance; } }

	/// <summary>
	/// 初期化処理
	/// </summary>
	public override void Initialize ()
	{
		condition = MovieRewardCondition.None;
		data = SaveDataManager.Instance.Load<MovieRewardData> ();
	}

	/// <summary>
	/// 報酬を受け取る
	/// </summary>
	public void ReceiveReward ()
	{
		Fever.Instance.Ready ();
		Stage.Instance.EntryMaxEnemy ();
		User.Instance.ReceiveMovieRewardComplete ();
	}

	/// <summary>
	/// フィーバー終了後に出すダメージフラグをセーブする
	/// </summary>
	public void SaveDamageAfterFlag ()
	{
		if (condition == MovieRewardCondition.DamageAfter80) {
			data.damageAfter80 = true;
		} else if (condition == MovieRewardCondition.DamageAfter60) {
			data.damageAfter60 = true;
		} else if (condition == MovieRewardCondition.DamageAfter40) {
			data.damageAfter40 = true;
		} else if (condition == MovieRewardCondition.DamageAfter20) {
			data.damageAfter20 = true;
		}

		// Reset so that a second call without a new IsShowAfterBossDamage only re-saves and sets
		// no flag.
		condition = MovieRewardCondition.None;
		data.Save ();
	}

	/// <summary>
	/// フィーバー終了後に表示する
	/// </summary>
	/// <returns><c>true</c> 表示する. <c>false</c> 表示しない.</returns>
	public bool IsShowFeverEnd ()
	{
		// Clearing first means a condition left by the boss-damage gate is dropped whenever this
		// gate runs.
		condition = MovieRewardCondition.None;

		// チュートリアル中は出さない
		if (Tutorial.Instance.IsRuning ()) {
			return false;
		}

		// ゲーム中以外は出さない
		if (!Stage.Instance.IsInBatle ()) {
			return false;
		}

		// 召還閃撃中なら出さない
		if (HomeSceneScreenManager.Instance.GetEffect<FinisherEffect> ().IsPlaying) {
			return false;
		}

		int count = Stage.Instance.FeverCount;
		if (count <= 0) {
			return false;
		}

		// 初回は出す
		if (count == 1) {
			// The first fever skips the one-hour cooldown check below.
			return true;
		}

		// 最後に報酬を受け取ってから1時間以内なら出さない
		DateTime lastTime = User.Instance.LastMovieRewardTime;
		if ((DateTime.Now - lastTime).TotalSeconds < 3600) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// ボスにある一定のダメージを与えた後に表示する
	/// </summary>
	/// <returns><c>true</c> 表示する. <c>false</c> 表示しない.</returns>
	public bool IsShowAfterBossDamage ()
	{
		condition = MovieRewardCondition.None;

		// ボスが倒されてたら出さない
		if (Boss.Instance.IsDead ()) {
			return false;
		}

		// フィーバー終了後でなければ出さない
		if (!Fever.Instance.IsWaiting ()) {
			return false;
		}

		// 開始条件80%以内でかつフラグがたってなければ出す
		decimal hitpoint = Boss.Instance.Hitpoint;
		decimal maxHitpoint = Boss.Instance.MaxHitpoint;
		// Remaining hit points as a percent, e.g. 450 of 1000 gives 45.
		float rate = (float)(hitpoint / maxHitpoint) * 100;
		// Thresholds are tried from 80 down, so the highest unused one wins: at 45 with no flags
		// set, DamageAfter80 is chosen; with only the 80 flag set, DamageAfter60.
		if (rate <= 80 && !data.damageAfter80) {
			condition = MovieRewardCondition.DamageAfter80;
			return true;
		} else if (rate <= 60 && !data.damageAfter60) {
			condition = MovieRewardCondition.DamageAfter60;
			return true;
		} else if (rate <= 40 && !data.damageAfter40) {
			condition = MovieRewardCondition.DamageAfter40;
			return true;
		} else if (rate <= 20 && !data.damageAfter20) {
			condition = MovieRewardCondition.DamageAfter20;
			return true;
		}

		return false;
	}

	/// <summary>
	/// フラグをクリアしてセーブする
	/// </summary>
	public void ClearConditionFlags ()
	{
		data.damageAfter80 = false;
		data.damageAfter60 = false;
		data.damageAfter40 = false;
		data.damageAfter20 = false;
		data.Save ();
	}
}
