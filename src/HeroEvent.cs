using Generic.Events;

/// <summary>
/// Has no type constants of its own; callers supply the type string.
/// </summary>
public class HeroEvent : Event
{
    public HeroEvent(string type) : base(type) {}
}
