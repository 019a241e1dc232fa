using Generic.Events;

/// <summary>
/// Result of a serial code redemption, with a message for display.
/// </summary>
public class SerialCodeEvent : Event
{
    public const string RECEIVE_FAILD = "receive_faild";
    public const string RECEIVE_SUCCESS = "receive_success";
    private string message;

    public SerialCodeEvent(string type, string message) : base(type)
    {
        this.message = message;
    }

    public string Message
    {
        get { return message; }
    }
}
