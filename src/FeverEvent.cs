using Generic.Events;

public class FeverEvent : Event
{
    /// <summary>
    /// The string value differs from the constant name; listeners must compare against the
    /// constant.
    /// </summary>
    public const string READY = "read";
    public const string START = "start";
    public const string END = "end";

    public FeverEvent(string type) : base(type) {}
}
