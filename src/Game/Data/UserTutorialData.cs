using System;
using System.Collections.Generic;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーチュートリアルデータ
	/// </summary>
	[Serializable]
	public class UserTutorialData : ISaveData
	{
		/// <summary>完了済みのチュートリアルリスト </summary>
		public List<int> completeTutorials = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public UserTutorialData()
        {
			// Built in the constructor, so a first load starts with an empty list, not null.
			this.completeTutorials = new List<int>();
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
			SaveDataManager.Instance.Save<UserTutorialData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
