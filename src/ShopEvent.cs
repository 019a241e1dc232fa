using Generic.Events;

/// <summary>
/// Shop purchase outcome; BUY_FAILD is also dispatched by CollectionItems when a store purchase
/// fails.
/// </summary>
public class ShopEvent : Event
{
    public const string BUY = "buy";
    public const string BUY_FAILD = "buy_faild";

    public ShopEvent(string type) : base(type) {}
}
