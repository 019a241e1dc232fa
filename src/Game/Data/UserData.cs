using System;
using System.Collections.Generic;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーデータ
	/// </summary>
    [Serializable]
	public class UserData : ISaveData
	{
		/// <summary>初期化済か </summary>
		private bool initialize = false;

		/// <summary>チュートリアルを完了しているか </summary>
		public bool openingComplete = false;

		/// <summary>ユーザーステータス </summary>
		public int status = 0;

		/// <summary>今日のツイートシェア報酬受け取り回数 </summary>
		public int todayTwitterShareRewardCount = 0;

		/// <summary>最後にツイートシェア報酬を受け取った時間 </summary>
		public long lastTwitterShareRewardTime = 0L;

		/// <summary>今日のLINEシェア報酬受け取り回数 </summary>
		public int todayLineShareRewardCount = 0;

		/// <summary>最後にLINEシェア報酬を受け取った時間 </summary>
		public long lastLineShareRewardTime = 0L;

		/// <summary>読んだストーリーidのリスト </summary>
		public List<int> readStoryIds = null;

		/// <summary>ユーザーのコレクションアイテムデータリスト </summary>
		public List<UserCollectionItemData> collectionItems = null;

		/// <summary>ボスランキング </summary>
		public List<UserBossData> boss = null;

		/// <summary>レビュー報酬を受取済みか </summary>
		public bool receivedReviewReward = false;

		/// <summary>受け取り済みシリアルコード報酬idリスト </summary>
		public List<int> receivedSerialCodeReward = null;

		/// <summary>今日のムービー広告報酬受け取り回数 </summary>
		public int todayMovieRewardCount = 0;

		/// <summary>最後にムービー広告報酬を受け取った時間 </summary>
		public long lastMovieRewardTime = 0L;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public UserData()
        {
			// The lists are built in the constructor, so a new instance never has null lists.
			this.collectionItems = new List<UserCollectionItemData>();
			this.readStoryIds = new List<int>();
			this.receivedSerialCodeReward = new List<int>();
        }

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			// A second call on the same instance does nothing.
			if(this.initialize)
			{
				return;
			}

			// Status becomes 1 only on first creation; data loaded from a save keeps its stored
			// value.
			this.SetInitialData();

			this.initialize = true;

			// Saves at once, so the next Load reads this data instead of creating it again.
			this.Save();
		}

		/// <summary>
		/// 初期データをセットする
		/// </summary>
		public void SetInitialData()
		{
			this.status = (int)UserStatus.Story;
		}

		/// <summary>
		/// セーブする
		/// </summary>
		public void Save()
		{
			SaveDataManager.Instance.Save<UserData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
