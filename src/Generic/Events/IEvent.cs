namespace Generic.Events
{
	/// <summary>
	/// イベントインターフェース
	/// </summary>
	public interface IEvent
	{
		/// <summary>
		/// The event type that dispatchers look listeners up by.
		/// </summary>
		string Type { get; set; }
	}
}
