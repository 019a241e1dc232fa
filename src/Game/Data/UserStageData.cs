using System;
using System.Collections.Generic;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーステージデータ
	/// </summary>
	[Serializable]
	public class UserStageData : ISaveData
	{
		/// <summary>初期化済か </summary>
		private bool initialized = false;

		/// <summary>ステージID </summary>
		public int stageId = 0;

		/// <summary>配置している敵のリスト </summary>
		public List<EnemyData> enemies = null;

		/// <summary>フィーバーが発生した回数 </summary>
		public int feverCount = 0;

		/// <summary>エンドレスステージに行ったボスの数 </summary>
		public int endressStageClearCount = 0;

		/// <summary>ステージ開始演出完了しているか </summary>
		public bool startEffectComplete = false;

		/// <summary>最後にデータを保存した時間 </summary>
		public long saveTime = 0L;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UserStageData()
		{
			// Built in the constructor, so the enemy list is never null on a new instance.
			this.enemies = new List<EnemyData>();
		}
		

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			// A second call on the same instance does nothing.
			if(this.initialized)
			{
				return;
			}

			this.initialized = true;

			// Saves at once, so the next Load finds the key.
			this.Save();
		}

		/// <summary>
		/// セーブする
		/// </summary>
		public void Save()
		{
			SaveDataManager.Instance.Save<UserStageData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
