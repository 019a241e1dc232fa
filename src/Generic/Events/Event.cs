/*
 * Defines a basic event whose type can't be set through its property. Only the constructor or
 * Reset can change the type, so one instance can be reused for more than one dispatch.
 */
namespace Generic.Events
{
	/// <summary>
	/// イベントクラス
	/// </summary>
	public class Event: IEvent
	{
		public const string COMPLETE = "complete";

		private string type;
		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				return;
			}
		}

		public Event(string type)
		{
			this.type = type;
		}

		public void Reset(string type)
		{
			this.type = type;
		}

	}
}
