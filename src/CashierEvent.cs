/*
 * Event type naming Cashier's update, which StageScreen listens for.
 */
using Generic.Events;

public class CashierEvent : Event {
	public const string UPDATE = "update";

	public CashierEvent(string type) : base(type) {
	}
}
