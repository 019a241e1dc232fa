using System.Collections.Generic;

namespace Generic.Events
{
	/// <summary>
	/// リスナーコンテナ
	/// </summary>
	public class EventListenerContainer
	{
		/// <summary>
		/// イベントタイプ別に管理する
		/// 管理対象はリスナーの配列
		/// </summary>
		private Dictionary<string, List<EventListener>> table;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EventListenerContainer()
		{
			this.table = new Dictionary<string, List<EventListener>>();
		}

		/// <summary>
		/// リスナー追加
		/// </summary>
		public void Add(string type, EventListener listener)
		{
			// イベント別登録テーブル初期化
			if (!this.table.ContainsKey(type))
			{
				this.table[type] = new List<EventListener>();	
			}

			// 重複登録を避ける
			var list = this.table[type];
			// A listener is stored once per type; delegate equality treats the same method on the
			// same target as a duplicate.
			if (list.IndexOf(listener) < 0)
			{
				list.Add(listener);
			}
		}

		/// <summary>
		/// 登録数
		/// </summary>
		public int Count
		{
			get
			{
				// This is the number of event types, not listeners; a type stays counted after its
				// list is emptied.
				return this.table.Count;
			}
		}

		/// <summary>
		/// リスナー削除
		/// </summary>
		public void Remove(string type, EventListener listener)
		{
			if (!this.table.ContainsKey(type))
			{
				return;	
			}

			var list = this.table[type];
			// Removing a listener that is not registered does nothing.
			list.Remove(listener);
		}

		/// <summary>
		/// 全削除
		/// </summary>
		public void RemoveAll()
		{
			// Drops every type together with its listeners.
			this.table.Clear();
		}

		/// <summary>
		/// 指定のタイプのリストを取得する
		/// </summary>
		public List<EventListener> GetList(string type)
		{
			if(!this.table.ContainsKey(type))
			{
				// Null for an unknown type; a type whose listeners were all removed returns an
				// empty list.
				return null;
			}

			return this.table[type];
		}
	}
}
