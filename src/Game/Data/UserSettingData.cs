using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーの設定データ
	/// </summary>
	[Serializable]
	public class UserSettingData : ISaveData
	{
		/// <summary>BGMが有効か </summary>
		public bool bgmEnable = false;

		/// <summary>SEが有効か </summary>
		public bool seEnable = false;

		/// <summary>通知が有効か </summary>
		public bool noticeEnable = false;

		/// <summary>設定言語 </summary>
		public int systemLanguage = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserSettingData()
        {
			// BGM, sound effects and notices start enabled; systemLanguage starts at 0.
			this.bgmEnable = true;
			this.seEnable = true;
			this.noticeEnable = true;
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
			SaveDataManager.Instance.Save<UserSettingData>(this);
		}

        /// <summary>
        /// 展開する
        /// </summary>
        public void Expand()
        {
        }
	}
}
