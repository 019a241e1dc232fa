namespace Generic.Events
{
	/// <summary>
	/// イベントリスナー
	/// </summary>
	public delegate void EventListener(IEvent e);
}
