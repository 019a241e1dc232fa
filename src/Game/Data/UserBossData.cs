using System;
using System.Collections.Generic;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーボスデータ
	/// </summary>
	[Serializable]
	public class UserBossData : ISaveData
	{
		/// <summary>初期化済か </summary>
		private bool initialized = false;

		/// <summary>ボスID </summary>
		public int id = 0;

		/// <summary>ボスレベル </summary>
		public int level = 0;

		/// <summary>ヒットポイント </summary>
		public string hitpiont = string.Empty;

		/// <summary>ヒットポイント</summary>
		public string maxHitpoint = string.Empty;

		/// <summary>エンドレスボスデータ </summary>
		public List<UserEndressBossData> endressBossData = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UserBossData()
		{
			// Hit points are held as strings and start at "0".
			this.hitpiont = "0";
			this.maxHitpoint = "0";
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			if(this.initialized)
			{
				return;
			}
			
			// The boss list is created here, not in the constructor, so it stays null until
			// Initialize runs.
			this.endressBossData = new List<UserEndressBossData>();

			this.initialized = true;

			// Writes the defaults at once, so the next Load finds the key and skips the first-load
			// path.
			this.Save();
		}

		/// <summary>
		/// セーブする
		/// </summary>
		public void Save()
		{
			SaveDataManager.Instance.Save<UserBossData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
