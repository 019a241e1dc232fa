using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーの金庫データ
	/// </summary>
	[Serializable]
	public class UserCashierData : ISaveData
	{
		/// <summary>レベル </summary>
		public int level = 0;

		/// <summary>貯まっている金額 </summary>
		public long money = 0L;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserCashierData()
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
			// On first load level and money stay 0, because Initialize sets nothing.
			SaveDataManager.Instance.Save<UserCashierData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
