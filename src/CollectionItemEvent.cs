using Generic.Events;

/// <summary>
/// Event carrying an optional collection item payload; Data is null when none was passed.
/// </summary>
public class CollectionItemEvent : Event
{
    public const string SELECT_ITEM = "select_item";
    public const string SELECT_BOSS = "select_boss";
    public const string BUY_ITEM = "buy_item";
    private CollectionItemEventData data;

    public CollectionItemEvent(string type, CollectionItemEventData data = null) : base(type)
    {
        this.data = data;
    }

    public CollectionItemEventData Data {
        get { return data; }
    }
}
