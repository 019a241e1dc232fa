/*
 * Sends the player to the store review page and grants a fever reward when they return. Execute
 * arms a flag that ReceiveReward consumes, so one review visit pays exactly once; IsFeverEndReview
 * decides when to ask.
 */
using UnityEngine;
using Generic.Events;

/// <summary>
/// レビュー報酬への導線システム
/// </summary>
public class Review : EventDispatcher
{
	private static Review instance;
	private bool inReview;

	// Reviewのシングルトンインスタンスを取得
	public static Review Instance { get { if (instance == null) { instance = new Review (); } return instance; } }

	/// <summary>
	/// レビューへ誘導する
	/// </summary>
	public void Execute ()
	{
		inReview = true;

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game&amp;hl=ja");
	}

	/// <summary>
	/// レビュー報酬を貰えたか
	/// </summary>
	/// <returns>報酬を貰えたらtrue</returns>
	public bool ReceiveReward ()
	{
		if (!inReview) {
			return false;
		}

		// 報酬を受け取った状態にする
		inReview = false;
		User.Instance.ReceiveReviewComplete ();

		Fever.Instance.Ready ();
		Stage.Instance.EntryMaxEnemy ();
		Stage.Instance.ReserveReadyFever ();

		return true;
	}

	/// <summary>
	/// フィーバー後の魔王戦で終了したならtrueを返す
	/// </summary>
	/// <returns>真偽</returns>
	public bool IsFeverEndReview ()
	{
		int count = Stage.Instance.FeverCount;
		// Only the second fever qualifies, and then only on stage 6 or 13, or in endless mode
		// before its first clear.
		if (count != 2) {
			return false;
		}

		int stageId = Stage.Instance.StageId;
		if (stageId == 6 || stageId == 13) {
			return true;
		}

		// エンドレスだけど一度もクリアしてない場合は適応
		if (Stage.Instance.IsEndress () && Stage.Instance.EndressStageClearCount == 0) {
			return true;
		}

		return false;
	}
}
