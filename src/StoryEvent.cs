using Generic.Events;

public class StoryEvent : Event
{
    public const string START = "start";
    public const string PLAY_DATA = "play_data";
    /// <summary>
    /// The constant name says COMPETE but the value is "play_complete".
    /// </summary>
    public const string PLAY_COMPETE = "play_complete";

    public StoryEvent(string type) : base(type) {}
}
