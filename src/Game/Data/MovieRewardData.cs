using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ムービー広告報酬のセーブデータ
	/// </summary>
	public class MovieRewardData : ISaveData
	{
		/// <summary>ダメージ 80%報酬配布 </summary>
		public bool damageAfter80 = false;

		/// <summary>ダメージ 60%報酬配布 </summary>
		public bool damageAfter60 = false;

		/// <summary>ダメージ 40%報酬配布 </summary>
		public bool damageAfter40 = false;

		/// <summary>ダメージ 20%報酬配布 </summary>
		public bool damageAfter20 = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MovieRewardData()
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
			// Stored under the current prefix plus the class name, so renaming the class leaves
			// earlier saves unread.
			SaveDataManager.Instance.Save<MovieRewardData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
