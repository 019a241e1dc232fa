/*
 * Redeems serial codes typed by the player. Authenticate matches the word against each code's
 * localized name and rejects unknown or already redeemed codes with the same failure event. For a
 * valid code it uses every reward item at once, then records and saves the code before reporting
 * success with the code's own message.
 */
using Generic.Events;
using Game.Data;

/// <summary>
/// シリアルコード入力・認証クラス
/// </summary>
public class SerialCode : EventDispatcher
{
	private static SerialCode instance;

	public static SerialCode Instance {
		get {
			if (instance == null) {
				instance = new SerialCode ();
			}
			return instance;
		}
	}

	/// <summary>
	/// 全シリアルコードから報酬を受け取っているか
	/// </summary>
	/// <returns><c>true</c> 全て受け取っている. <c>false</c> 未受取のシリアルコードがある.</returns>
	public bool IsAllReceived ()
	{
		var masterSerialCode = MasterDataManager.Instance.Get<MasterSerialCode> ();
		var serialCodeList = masterSerialCode.GetAll ();
		// Compares only counts: all codes count as received once the saved number reaches the
		// master list size.
		return User.Instance.RecevedSerialCodeCount >= serialCodeList.Count;
	}

	/// <summary>
	/// 認証を行い報酬を与える
	/// </summary>
	/// <param name="word">認証言葉</param>
	public void Authenticate (string word)
	{
		// シリアルコードマスターから同じ言葉のシリアルコードを取得
		var masterSerialCode = MasterDataManager.Instance.Get<MasterSerialCode> ();
		var serialCodeList = masterSerialCode.GetAll ();
		MasterSerialCodeDto serialCode = null;
		foreach (var item in serialCodeList) {
			string text = TextManager.Instance.Get (item.nameKey);
			// Exact match against the text in the current language; the first matching code wins.
			if (text == word) {
				serialCode = item;
				break;
			}
		}
		// 引数の言葉ではなければ
		if (serialCode == null) {
			DispatchEvent (new SerialCodeEvent ("receive_faild", TextManager.Instance.Get ("MESSAGE_SERIAL_CODE_FAILD")));
			return;
		}

		// 受け取ったシリアルコードなら
		if (User.Instance.IsReceivedSerialCode (serialCode.id)) {
			DispatchEvent (new SerialCodeEvent ("receive_faild", TextManager.Instance.Get ("MESSAGE_SERIAL_CODE_FAILD")));
			return;
		}

		// シリアルコードのアイテムリストを全て使用する
		var serialCodeReward = MasterDataManager.Instance.Get<MasterSerialCodeReward> ();
		var rewardList = serialCodeReward.GetList (serialCode.id);
		// Items are applied before the code is recorded as received.
		foreach (var reward in rewardList) {
			ImmediateUse (reward.itemId);
		}

		// 受け取ったシリアルコードを保存する
		User.Instance.AddReceivedSerialCode (serialCode.id);
		User.Instance.Save ();

		// GAイベント送信
		if (serialCode.id == 1) {
			GameAnalytics.SerialCodeReward1 ();
		}else if (serialCode.id == 2) {
			GameAnalytics.SerialCodeReward2 ();
		} else if (serialCode.id == 3) {
			GameAnalytics.SerialCodeReward3 ();
		} else if (serialCode.id == 4) {
			GameAnalytics.SerialCodeReward4 ();
		}

		string successText = TextManager.Instance.Get (serialCode.messageKey);
		DispatchEvent (new SerialCodeEvent ("receive_success", successText));
	}

	/// <summary>
	/// アイテムを即時使用する
	/// </summary>
	/// <param name="itemId">アイテムID</param>
	private void ImmediateUse (int itemId)
	{
		// アイテムを生成
		BaseItem item = ItemFactory.Create (itemId);
		item.Use ();

		// Fever items also reserve a fever on the stage, beyond what their Use does.
		if (item.IsFever ()) {
			Stage.Instance.ReserveReadyFever ();
		}
	}
}
