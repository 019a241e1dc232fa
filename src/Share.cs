/*
 * Posts shares to Twitter and LINE, counts them, and ties in-battle shares to a fever reward. The
 * static isReceivableReward and isShareTwitter flags carry eligibility from an in-battle share to
 * ReceiveShareReward. The Twitter path sets them in its post callback and claims at once, while
 * the LINE path only sets them and leaves claiming to a later ReceiveShareReward call. Share
 * counts live in saved data that is loaded on first use.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// シェア管理システム
/// </summary>
public class Share
{
	private const string HOME_PAGE_URL = "http://game.example/";

	/// <summary>
	/// True between an eligible in-battle share and its claim.
	/// </summary>
	private static bool isReceivableReward;
	private static bool isShareTwitter;
	private static UserShareData data;

	static UserShareData GetData ()
	{
		// Loads the saved counts on first use and reuses them afterwards.
		if (data == null) {
			data = SaveDataManager.Instance.Load<UserShareData> ();
		}
		return data;
	}
	/// <summary>
	/// ツイッターシェア・共通画像
	/// </summary>
	/// <param name="texture">Texture.</param>
	/// <param name="callback">Callback.</param>
	public static void TwitterStageComplete (Texture2D texture, UnityAction callback)
	{
		string format = TextManager.Instance.Get ("TWITTER_STAGE_COMPLETE_FORMAT");
		string hashtag = TextManager.Instance.Get ("TWITTER_HASHTAG");

		// Placeholders in the format text, in order: boss name, boss level, boss kill count, home
		// page, hashtag.
		string message = string.Format (format,
			                 Boss.Instance.Name,
			                 Boss.Instance.Level,
			                 Record.Instance.BossKillCount,
			                 HOME_PAGE_URL,
			                 hashtag);

		Debug.Log ("Twitter Post. message=" + message);
		Twitter.Instance.Post (message, texture, callback);
	}

	/// <summary>
	/// ツイッターブレイクシェア・ゲーム中
	/// </summary>
	public static void TwitterInBattle ()
	{
		// スクリーンショットの撮影
		ScreenShot.Save (OnInBattleCaptureComplete);
	}

	/// <summary>
	/// ゲーム中イメージ撮影完了
	/// </summary>
	static void OnInBattleCaptureComplete ()
	{
		// テキスト作成
		string format = TextManager.Instance.Get ("TWITTER_IN_BATTLE_FORMAT");
		string hashtag = TextManager.Instance.Get ("TWITTER_HASHTAG");
		string message = string.Format (format,
			                 Record.Instance.BossKillCount + 1,
			                 HOME_PAGE_URL,
			                 hashtag);

		// ツイッター投稿
		Debug.Log ("Twitter Post. message=" + message);
		Twitter.Instance.Post (message, ScreenShot.Texture, OnPostCompleteInBattle);

		// シェア回数
		GetData ().twitterShareCount++;
		// The count is raised when the post is started, before its outcome is known.
		GetData ().Save ();

		// GAイベント送信
		GameAnalytics.TwitterShare (GetData ().twitterShareCount);
	}

	/// <summary>
	/// ゲーム中 ツイッター投稿完了
	/// </summary>
	static void OnPostCompleteInBattle ()
	{
		// A reward needs a successful post, fever in its waiting state, and the daily Twitter
		// limit not yet reached.
		if (!Twitter.Instance.IsSucceeded) {
			return;
		}

		if (!Fever.Instance.IsWaiting ()) {
			return;
		}

		if (!User.Instance.IsDailyTwitterShareRewardOver ()) {
			isReceivableReward = true;
			isShareTwitter = true;
			// Twitter claims right away instead of waiting for a later call.
			ReceiveShareReward ();
		}
	}

	/// <summary>
	/// ツイッターシェア・アイテム図鑑画面 
	/// </summary>
	public static void TwitterCollectionItem ()
	{
		// スクリーンショットの撮影
		ScreenShot.Save (OnCollectionItemCaptureComplete);
	}

	/// <summary>
	/// アイテム図鑑イメージ撮影完了
	/// </summary>
	static void OnCollectionItemCaptureComplete ()
	{
		// テキスト作成
		string format = TextManager.Instance.Get ("TWITTER_COLLECTION_ITEM_FORMAT");
		string hashtag = TextManager.Instance.Get ("TWITTER_HASHTAG");
		string message = string.Format (format,
			                 User.Instance.CollectionItemCount,
			                 CollectionItems.Instance.MaxKindCount,
			                 HOME_PAGE_URL,
			                 hashtag);

		// ツイッター投稿
		Debug.Log ("Twitter Post. message=" + message);
		// No callback is passed, so collection shares never make a reward receivable.
		Twitter.Instance.Post (message, ScreenShot.Texture, null);

		// シェア回数
		GetData ().twitterShareCount++;
		GetData ().Save ();

		// GAイベント送信
		GameAnalytics.TwitterShare (GetData ().twitterShareCount);
	}

	/// <summary>
	/// LINEシェア・共通画像
	/// </summary>
	public static void LineStageComplete ()
	{
		// LINEがインストールされていなければ何もしない
		if (!Line.Installed) {
			// Without LINE installed, nothing is sent or counted.
			return;
		}
			
		// LINEに投稿するメッセージの取得
		string format = TextManager.Instance.Get ("LINE_STAGE_COMPLETE_FORMAT");

		// テキスト作成
		var message = string.Format (format,
			                 Boss.Instance.Name,
			                 Boss.Instance.Level,
			                 Record.Instance.BossKillCount,
			                 HOME_PAGE_URL);

		// LINE投稿
		Debug.Log ("Line Post. message=" + message);
		Line.SendText (message, string.Empty, string.Empty);

		// シェア回数
		GetData ().lineShareCount++;
		GetData ().Save ();

		// GAイベント送信
		GameAnalytics.LineShare (GetData ().lineShareCount);
	}

	/// <summary>
	/// LINEブレイクシェア・ゲーム中
	/// </summary>
	public static void LineInBattle ()
	{
		// LINEがインストールされていなければ何もしない
		if (!Line.Installed) {
			return;
		}

		// LINEに投稿するメッセージの取得
		string format = TextManager.Instance.Get ("LINE_IN_BATTLE_FORMAT");

		// テキスト作成
		string message = string.Format (format,
			                 Record.Instance.BossKillCount + 1,
			                 HOME_PAGE_URL);

		// LINE投稿
		Debug.Log ("Twitter Post. message=" + message);
		Line.SendText (message, string.Empty, string.Empty);

		// シェア回数
		GetData ().lineShareCount++;
		GetData ().Save ();

		// GAイベント送信
		GameAnalytics.LineShare (GetData ().lineShareCount);

		// Counting happens before this check, so a share made while fever is not waiting is still
		// counted.
		if (!Fever.Instance.IsWaiting ()) {
			return;
		}

		if (!User.Instance.IsDailyLineShareRewardOver ()) {
			isReceivableReward = true;
			// The flags stay set until a later ReceiveShareReward call claims them.
			isShareTwitter = false;
		}
	}

	/// <summary>
	/// LINEシェア・アイテム図鑑画面 
	/// </summary>
	public static void LineCollectionItem ()
	{
		// LINEがインストールされていなければ何もしない
		if (!Line.Installed) {
			return;
		}
			
		// LINEに投稿するメッセージの取得
		string format = TextManager.Instance.Get ("LINE_COLLECTION_ITEM_FORMAT");

		// テキスト作成
		var message = string.Format (format,
			                 User.Instance.CollectionItemCount,
			                 CollectionItems.Instance.MaxKindCount,
			                 HOME_PAGE_URL);

		// LINE投稿
		Debug.Log ("Twitter Post. message=" + message);
		Line.SendText (message, string.Empty, string.Empty);

		// シェア回数
		GetData ().lineShareCount++;
		GetData ().Save ();

		// GAイベント送信
		GameAnalytics.LineShare (GetData ().lineShareCount);
	}

	/// <summary>
	/// シェア報酬を受け取る
	/// </summary>
	public static void ReceiveShareReward ()
	{
		// 報酬を受け取れない状態なら何もしない
		if (!isReceivableReward) {
			return;
		}

		// すでにゲージ回復してたら何もしない
		if (Fever.Instance.IsReady () && Stage.Instance.IsEnemyMax ()) {
			return;
		}

		// フィーバーゲージ回復
		Fever.Instance.Ready ();

		// 敵数全開
		Stage.Instance.EntryMaxEnemy ();

		// isShareTwitter picks which daily counter the claim uses up.
		if (isShareTwitter) {
			User.Instance.AddTodayTwitterShareRewardCount ();
		} else {
			User.Instance.AddTodayLineShareRewardCount ();
		}
		User.Instance.Save ();

		// Cleared last, so each eligible share pays once.
		isReceivableReward = false;
	}
}
