/*
 * Schedules local notifications. Every Create clears all pending ones, then, if the setting
 * allows, adds one for when fever becomes ready plus three reminders at fixed delays counted from
 * that moment. Calling Create again reschedules everything from now.
 */
using UnityEngine;
using Generic.Events;

/// <summary>
/// ローカルプッシュ通知管理クラス
/// </summary>
public class Notice : EventDispatcher, IInitialize
{
	private const int ID_FEVER_READY = 1;
	private static Notice instance;

	// Noticeのシングルトンインスタンスを取得
	public static Notice Instance { get { if (instance == null) { instance = new Notice (); } return instance; } }

	/// <summary>
	/// 初期化処理
	/// </summary>
	public override void Initialize ()
	{
		Create ();
	}

	/// <summary>
	/// 通知をクリアする
	/// </summary>
	public void Clear ()
	{
		LocalNotification.ClearAll ();
	}

	/// <summary>
	/// 通知を作成する
	/// </summary>
	public void Create ()
	{
		// 一旦全て消す
		LocalNotification.ClearAll ();

		// 生成しない設定なら何もしない
		if (!Setting.Instance.NoticeEnable) {
			return;
		}

		CreateFeverNotice ();
		CreateLeaveNotice ();
	}

	/// <summary>
	/// フィーバー可能通知を作成する
	/// </summary>
	private void CreateFeverNotice ()
	{
		// すでにフィーバー可能なら作らない
		if (Fever.Instance.IsReady ()) {
			return;
		}

		// フィーバー可能になる時間を算出する
		int remaining = 0;
		if (Fever.Instance.IsStarted ()) {
			// Adds 1800 seconds to the running fever's remaining time; a state that is neither
			// started nor waiting leaves 0, so no notice is made.
			remaining = Fever.Instance.RemainingTime + 1800;
		} else if (Fever.Instance.IsWaiting ()) {
			remaining = Fever.Instance.WaitingTime;
		}
		// Rounds seconds up to whole minutes: 61 seconds gives 2.
		int minutes = (int)System.Math.Ceiling (remaining / 60.0);
		if (minutes <= 0) {
			// フィーバー可能になるなら作らない
			return;
		}

		LocalNotification.AddSchedule (UnityEngine.Application.productName
			, TextManager.Instance.Get ("NOTICE_FEVER_READY")
			, ID_FEVER_READY
			, minutes
		);
	}

	/// <summary>
	/// 未プレイ通知を作成する
	/// </summary>
	private void CreateLeaveNotice ()
	{
		// Delays are in minutes: 1440, 4320 and 7200, with ids 2 to 4 alongside the fever notice's
		// id 1.
		LocalNotification.AddSchedule (UnityEngine.Application.productName
			, TextManager.Instance.Get ("NOTICE_24HOURS_AFTER")
			, 2
			, 60 * 24
		);

		LocalNotification.AddSchedule (UnityEngine.Application.productName
			, TextManager.Instance.Get ("NOTICE_72HOURS_AFTER")
			, 3
			, 60 * 72
		);

		LocalNotification.AddSchedule (UnityEngine.Application.productName
			, TextManager.Instance.Get ("NOTICE_120HOURS_AFTER")
			, 4
			, 120 * 60
		);
	}
}
