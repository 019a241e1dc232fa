using Generic.Events;

/// <summary>
/// Finisher lifecycle notifications: shot fired, boss hit, and charge reaching the limit.
/// </summary>
public class FinisherEvent : Event
{
    public const string SHOOT = "shoot";
    public const string HIT = "hit";
    public const string FULL_CHARGE = "full_charge";

    public FinisherEvent(string type) : base(type) {}
}
