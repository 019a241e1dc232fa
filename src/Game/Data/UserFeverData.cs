using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーのフィーバーデータ
	/// </summary>
	[Serializable]
	public class UserFeverData : ISaveData
	{
		/// <summary>フィーバー時残り時間 </summary>
		public int remainingTime = 0;

		/// <summary>フィーバー発生待機時間 </summary>
		public int waitingTime = 0;

		/// <summary>フィーバー中の時間レベル </summary>
		public int feverTimeLevel = 0;

		/// <summary>フィーバーの状態 </summary>
		public int status = 0;

		/// <summary>今日フィーバーが発生した回数 </summary>
		public int todayFeverCount = 0;

		/// <summary>最後にフィーバーが発生した時間 </summary>
		public long lastFeverTime = 0L;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserFeverData()
        {
        }

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
		}

		/// <summary>
		/// セーブする
		/// </summary>
		public void Save()
		{
			// On first load every counter and time is 0, because Initialize sets nothing.
			SaveDataManager.Instance.Save<UserFeverData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
