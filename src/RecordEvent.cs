using Generic.Events;

/// <summary>
/// Signals that a tracked record (max damage or kill count) has changed.
/// </summary>
public class RecordEvent : Event
{
    public const string UPDATE_MAX_DAMAGE = "update_max_damage";
    public const string UPDATE_ENEMY_KILLCOUNT = "update_enemy_killcount";

    public RecordEvent(string type) : base(type) {}
}
