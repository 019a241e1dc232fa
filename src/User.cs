/*
 * Wraps the saved user data in a singleton created on first use, which is also an event
 * dispatcher. Initialize loads the record from SaveDataManager and must run before any other
 * member, because they all read that record. Some changes are saved at once: opening, review
 * reward and movie reward. Others, such as read stories, collection items, share counts and serial
 * codes, change only memory until Save is called. Daily counters compare the stored last time with
 * today through TimeUtil and start again at 1 on a new day.
 */
using UnityEngine;
using System;
using System.Linq;
using Generic.Events;
using Game.Data;

/// <summary>
/// ユーザデータ管理
/// </summary>
public class User : EventDispatcher, IInitialize
{

    private static User instance;

    // データ
	private UserData data;

    #region パブリック

    /// <summary>
    /// The status is stored as an int and cast to and from UserStatus.
    /// </summary>
    public UserStatus Status
    {
        get { return (UserStatus)this.data.status; }
        set { this.data.status = (int)value; }
    }

	public int TodayMovieRewardCount
	{
		get
		{
			return this.data.todayMovieRewardCount;
		}
	}

	public DateTime LastMovieRewardTime
	{
		get
		{
			// The time is stored as a number and turned into a DateTime through TimeUtil on each
			// read.
			return TimeUtil.ToDate(this.data.lastMovieRewardTime);
		}
	}

	public int CollectionItemCount
	{
		get
		{
			// Counts item kinds held at least once. Zero-count entries added by
			// GetCollectionItemData are not counted.
			return this.data.collectionItems.Count(i => i.count > 0);
		}
	}

	public static User Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new User();
			}
			return instance;
		}
	}

	public override void Initialize()
	{
		this.data = SaveDataManager.Instance.Load<UserData>();
	}

	/// <summary>
	/// オープニングを見終わったか
	/// </summary>
	public bool IsOpeningComplete()
	{
		return this.data.openingComplete;
	}

	public void SetOpeningComplete()
	{
		this.data.openingComplete = true;
		Save();
	}

	public void Save()
	{
		this.data.Save();
	}

	/// <summary>
	/// 次のステータスに変更する
	/// デバッグ用
	/// </summary>
	public void ChangeNextStatus_()
    {
        // Steps through the statuses in enum order and wraps past Endress back to Story.
        this.data.status++;
		if(this.data.status > (int)UserStatus.Endress)
        {
			this.data.status = (int)UserStatus.Story;
		}
	}

	/// <summary>
	/// ストーリー情報を取得済みか
	/// </summary>
	public bool IsReadStory(int storyId)
	{
		return this.data.readStoryIds.Contains(storyId);
	}

	/// <summary>
	/// ストーリー情報取得
	/// </summary>
	public void AddReadStory(int storyId)
	{
		// Keeps the read list free of duplicate ids. The change is not saved here.
		if(IsReadStory(storyId))
		{
			return;
		}

		this.data.readStoryIds.Add(storyId);
	}

	/// <summary>
	/// 指定のコレクションアイテムユーザデータをID指定で取得
	/// </summary>
	public UserCollectionItemData GetCollectionItemData(int collectionItemId)
	{
		// If an id appears more than once, the last matching entry is used. A missing id gets a
		// new zero-count entry added to the list, so even a lookup can grow it.
		UserCollectionItemData itemData = this.data.collectionItems.Where(i => i.id == collectionItemId).LastOrDefault();	
		if(itemData == null)
		{
			// 無い場合は生成する
			itemData = new UserCollectionItemData(collectionItemId, 0);
			this.data.collectionItems.Add(itemData);
		}
		return itemData;
	}

	/// <summary>
	/// コレクションアイテム追加
	/// </summary>
	public MasterCollectionItemDto AddCollectionItem(int collectionItemId)
	{
		var itemData = GetCollectionItemData(collectionItemId);
		// Holds at most 999 of each item. At the cap, null is returned and nothing changes.
		if(itemData.count >= 999)
		{
			// 999個まで
			return null;
		}

		itemData.count++;
		// Reports the number of entries in the list, which includes zero-count entries made by
		// earlier lookups.
		GameAnalytics.CollectionItemKindCount(this.data.collectionItems.Count);

		// コレクションアイテムの攻撃力はフィニッシャに依存
		var master = MasterDataManager.Instance.Get<MasterCollectionItem>();			
		var dto = master.Get(collectionItemId);
		// The total is recalculated rather than added to, e.g. a value of 50 at count 3 gives 150.
		itemData.totalValue = dto.value * itemData.count;

		Finisher.Instance.UpdateAttack();

		return dto;
	}

	/// <summary>
	/// 合計コレクションアイテムのダメージ
	/// </summary>
	public long GetSumCollectionItemAttack()
	{
		// Adds up totalValue across every entry. Zero-count entries add nothing as long as their
		// totalValue is still 0.
		return this.data.collectionItems.Sum(i => i.totalValue);
	}

	/// <summary>
	/// Twitterシェア報酬が終了しているかどうか
	/// </summary>
	public bool IsDailyTwitterShareRewardOver()
	{
		DateTime lastTime = TimeUtil.ToDate(this.data.lastTwitterShareRewardTime);
        Debug.Log("IsDailyShareRewardOver lastTime=" + lastTime + " todayTwitterShareRewardCount=" + this.data.todayTwitterShareRewardCount);

		// Only shares made today count: three or more today ends the reward. A last time from an
		// earlier day means the count is stale and the reward is open again.
		if(TimeUtil.IsToday(lastTime))
		{
			return this.data.todayTwitterShareRewardCount >= 3;
		}

		return false;
	}

	/// <summary>
	/// 本日Twitterシェア報酬の回数を加算（初回の場合はリセット機能あり）
	/// </summary>
	public void AddTodayTwitterShareRewardCount()
	{
		DateTime lastTime = TimeUtil.ToDate(this.data.lastTwitterShareRewardTime);
		// On a new day the counter starts again at 1 instead of adding to yesterday's count.
		if(TimeUtil.IsToday(lastTime))
		{
			this.data.todayTwitterShareRewardCount++;
		}
		else
		{
			this.data.todayTwitterShareRewardCount = 1;
		}
        // The last time is updated on every call. The change is not saved here.
        this.data.lastTwitterShareRewardTime = TimeUtil.ToUnitxTime(System.DateTime.Now);
	}

	/// <summary>
	/// Lineシェア報酬が終了しているかどうか
	/// </summary>
	public bool IsDailyLineShareRewardOver()
	{
		DateTime lastTime = TimeUtil.ToDate(this.data.lastLineShareRewardTime);
        Debug.Log("IsDailyShareRewardOver lastTime=" + lastTime + " todayLineShareRewardCount=" + this.data.todayLineShareRewardCount);

		// Same rule as the Twitter pair, with its own counter and time.
		if(TimeUtil.IsToday(lastTime))
		{
			return this.data.todayLineShareRewardCount >= 3;
		}

		return false;
	}

	/// <summary>
	/// 本日Lineシェア報酬の回数を加算（初回の場合はリセット機能あり）
	/// </summary>
	public void AddTodayLineShareRewardCount()
	{
		// Same as the Twitter counter: it starts again at 1 on a new day, and the change is not
		// saved here.
		DateTime lastTime = TimeUtil.ToDate(this.data.lastLineShareRewardTime);
		if(TimeUtil.IsToday(lastTime))
		{
			this.data.todayLineShareRewardCount++;
		}
		else
		{
			this.data.todayLineShareRewardCount = 1;
		}
        this.data.lastLineShareRewardTime = TimeUtil.ToUnitxTime(System.DateTime.Now);
	}

	/// <summary>
	/// 評価すでに受け取った情報を更新
	/// </summary>
	public void ReceiveReviewComplete()
	{
		this.data.receivedReviewReward = true;
		Save();
	}

	/// <summary>
	///  評価報酬受取済みか
	/// </summary>
	public bool IsRecevedReviewComplete()
	{
		return this.data.receivedReviewReward;
	}

	/// <summary>
	/// 入力済みプレゼントコードID
	/// </summary>
	public void AddReceivedSerialCode(int serialCodeId)
	{
		// The id is added without first checking IsReceivedSerialCode, and the change is not saved
		// here.
		this.data.receivedSerialCodeReward.Add(serialCodeId);
	}

	/// <summary>
	/// 受取済みか
	/// </summary>
	public bool IsReceivedSerialCode(int serialCodeId)
	{
		return this.data.receivedSerialCodeReward.Contains(serialCodeId);
	}

	/// <summary>
	/// シリアルコードを貰った回数
	/// </summary>
	public int RecevedSerialCodeCount
	{
		get
		{
			return this.data.receivedSerialCodeReward.Count;
		}
	}

	

	/// <summary>
	/// 動画報酬獲得完了時の記録
	/// </summary>
	public void ReceiveMovieRewardComplete()
	{
		DateTime lastTime = TimeUtil.ToDate(this.data.lastMovieRewardTime);
		// Same-day rewards add to the counter up to 9999. A first reward on a new day sets it to
		// 1. The time is then updated and the record is saved.
		if(TimeUtil.IsToday(lastTime))
		{
			this.data.todayMovieRewardCount++;
			if(this.data.todayMovieRewardCount > 9999)
			{
				this.data.todayMovieRewardCount = 9999;
			}
		}
		else
		{
			this.data.todayMovieRewardCount = 1;
		}

		this.data.lastMovieRewardTime = TimeUtil.ToUnitxTime(System.DateTime.Now);
		Save();
	}

	#endregion

}
