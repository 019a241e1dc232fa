namespace Generic.Events
{
	/// <summary>
	/// イベント通知インターフェース
	/// </summary>
	public interface IEventDispatcher
	{
		/// <summary>
		/// リスナー追加
		/// </summary>
		void AddListener(string type, EventListener listener);

		/// <summary>
		/// リスナー削除
		/// </summary>
		void RemoveListener(string type, EventListener listener);
	}
}
