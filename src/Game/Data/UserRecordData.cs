using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーの記録データ
	/// </summary>
	[Serializable]
	public class UserRecordData : ISaveData
	{
		/// <summary>総獲得金額 </summary>
		public long totalMomey = 0L;

		/// <summary>雑魚敵討伐数 </summary>
		public long enemyKillCount = 0L;

		/// <summary>ボス討伐数 </summary>
		public long bossKillCount = 0L;

		/// <summary>最大ダメージ </summary>
		public long maxDamage = 0L;

		/// <summary>おっぱい揺らした回数 </summary>
		public long shakingBreastsCount = 0L;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserRecordData()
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
			// On first load every record is 0, because Initialize sets nothing.
			SaveDataManager.Instance.Save<UserRecordData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
