/*
 * Event type naming Boss's hitpoint update, which StageScreen listens for.
 */
using Generic.Events;

public class BossEvent : Event {
	public const string UPDATE_HITPONT = "update_hitpont";

	public BossEvent(string type) : base(type) {
	}
}
