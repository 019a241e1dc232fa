using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Swipe area of the finisher.
/// </summary>
public class FinisherInputArea : BaseUIBehaviour, IDragHandler {
	public FinisherInputArea() {
	}

	/// <summary>
	/// A swipe fires the finisher.
	/// </summary>
	public void OnDrag(PointerEventData e) {
		Finisher.Instance.Shoot();
	}

}
