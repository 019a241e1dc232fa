using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーエンドレスボスデータ
	/// </summary>
	[Serializable]
	public class UserEndressBossData
	{
		/// <summary>ボスID </summary>
		public int id = 0;

		/// <summary>ボスレベル </summary>
		public int level = 0;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UserEndressBossData(int id)
		{
			this.id = id;
			// A new entry always starts at level 1.
			this.level = 1;
		}
	}
}
