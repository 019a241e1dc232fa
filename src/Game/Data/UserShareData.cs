using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーのシェア報酬用データ
	/// </summary>
	[Serializable]
	public class UserShareData : ISaveData
	{
		/// <summary>LINEシェアした回数 </summary>
		public long lineShareCount = 0L;

		/// <summary>twitterシェアした回数 </summary>
		public long twitterShareCount = 0L;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserShareData()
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
			// On first load both share counts are 0, because Initialize sets nothing.
			SaveDataManager.Instance.Save<UserShareData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
