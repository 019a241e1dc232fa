/*
 * Computes and pays the stage-clear reward and the one-time share bonuses on the result screen.
 * Reward stores the money and item name that the getters expose, and credits the money. Each share
 * reward pays a multiple of current income at most once until Clear resets its flag.
 */
using UnityEngine;
using Generic.Events;
using Game.Data;

/// <summary>
/// リザルト管理クラス
/// </summary>
public class Result : EventDispatcher, IInitialize
{
	private static Result instance;
	private long money;
	private string collectionItemName;

	private bool isReceivedTwitterShareReward;
	private bool isReceivedLineShareReward;

	/// <summary>
	/// 入手した所持金
	/// </summary>
	public long Money { get { return money; } }

	/// <summary>
	/// 入手したアイテム名
	/// </summary>
	public string CollectionItemName { get { return collectionItemName; } }

	/// <summary>
	/// LINEシェア報酬を受け取ったか
	/// </summary>
	public bool IsReceivedLineShareReward { get { return isReceivedLineShareReward; } }

	// リザルト管理クラスのシングルトンインスタンスを取得
	public static Result Instance { get { if (instance == null) { instance = new Result (); } return instance; } }

	/// <summary>
	/// リザルトに遷移する毎に呼ぶ
	/// </summary>
	public void Clear ()
	{
		isReceivedTwitterShareReward = false;
		isReceivedLineShareReward = false;
	}

	/// <summary>
	/// ステージに設定されている文章を取得する
	/// </summary>
	/// <returns>テキスト</returns>
	public string GetMessage ()
	{
		return TextManager.Instance.Get (Stage.Instance.ResultMessageKey);
	}

	/// <summary>
	/// 報酬を設定する
	/// </summary>
	/// <param name="dto">ステージマスターの情報</param>
	public void Reward (MasterStageDto dto)
	{
		if (dto == null) {
			Debug.Log ("dto == null");
			return;
		}

		// 入手した所持金
		money = 0;
		collectionItemName = null;

		// お金の算出
		if (Stage.Instance.IsEndress ()) {
			// エンドレスなら魔王レベルからお金を算出
			int bossLevel = Boss.Instance.Level + 29;
			if (bossLevel > 999) {
				bossLevel = 999;
			}

			money += Finisher.Instance.GetAttackLevelUpCost (bossLevel);
			money += Finisher.Instance.GetPowerLimitLevelUpCost (bossLevel);
			money += Fever.Instance.GetFeverTimeLimitLevelUpCost (bossLevel);
			money += Cashier.Instance.GetIncomeLevelUpCost (bossLevel);
		} else {
			// 討伐報酬の追加
			money = dto.money;
		}

		// アイテムの追加
		if (dto.collectionItemId > 0) {
			// ユーザーデータに設定する
			User.Instance.AddCollectionItem (dto.collectionItemId);

			// アイテムマスターから取得する
			var table = Game.Data.MasterDataManager.Instance.Get<Game.Data.MasterCollectionItem>();
			var itemDto = table.Get (dto.collectionItemId);
			collectionItemName = TextManager.Instance.Get (itemDto.nameKey);
		}

		// 現金データに設定する
		Cashier.Instance.AddMoney (money, false);
	}

	/// <summary>
	/// ツイッターシェア報酬を受け取る
	/// </summary>
	/// <returns>入手金額</returns>
	public decimal ReceiveTwitterShareReward ()
	{
		if (isReceivedTwitterShareReward) {
			return 0;
		}
		isReceivedTwitterShareReward = true;

		// 収入から換算
		long money = Cashier.Instance.Income * 900;
		Cashier.Instance.AddMoney (money, true);

		return money;
	}

	/// <summary>
	/// LINEシェア報酬を受け取る
	/// </summary>
	/// <returns>入手金額</returns>
	public decimal ReceiveLineShareReward ()
	{
		if (isReceivedLineShareReward) {
			return 0;
		}

		// 収入から換算
		long money = Cashier.Instance.Income * 600;
		Cashier.Instance.AddMoney (money, true);
		isReceivedLineShareReward = true;

		return money;
	}
}
