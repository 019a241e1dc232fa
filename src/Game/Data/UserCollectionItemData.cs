using System;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ユーザーのコレクションアイテムデータ
	/// </summary>
	[Serializable]
	public class UserCollectionItemData
	{
		/// <summary>ID </summary>
		public int id = 0;

		/// <summary>所持数 </summary>
		public long count = 0L;

		/// <summary>合計所持値 </summary>
		public long totalValue = 0L;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UserCollectionItemData(int id, int count)
		{
			this.id = id;
			// The int count is widened to long; totalValue starts at 0.
			this.count = count;
		}
	}
}
