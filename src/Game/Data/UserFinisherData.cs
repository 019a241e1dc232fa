using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーのフィニッシャーデータ
	/// </summary>
	[Serializable]
	public class UserFinisherData : ISaveData
	{
		/// <summary>初期化済か </summary>
		private bool initialize = false;

		/// <summary>ボス必殺のレベル </summary>
		public int attackLevel = 0;

		/// <summary>必殺時間延長のレベル </summary>
		public int powerLevel = 0;

		/// <summary>必殺時間拡張値</summary>
		public int powerValue = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserFinisherData()
        {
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

			this.initialize = true;

			// Saves at once, so the next Load finds the key; levels start at 0.
			this.Save();
		}

		/// <summary>
		/// セーブする
		/// </summary>
		public void Save()
		{
			SaveDataManager.Instance.Save<UserFinisherData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
