/*
 * Defines an error event that carries a type and a message. Both values are fixed by the
 * constructor, because the setters of both properties throw away any value assigned to them, so
 * listeners always see what was passed at construction.
 */
namespace Generic.Events
{
	/// <summary>
	/// エラーイベント
	/// </summary>
	public class ErrorEvent: IEvent
	{
		public const string Error = "error";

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

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string message;
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				return;
			}
		}

		public ErrorEvent(string type, string message = "")
		{
			this.type = type;
			this.message = message;
		}
	}
}
