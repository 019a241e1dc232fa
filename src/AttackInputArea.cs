/*
 * Turns pointer input over this area into attacks. Entering switches the serialized EventTrigger
 * on and hands the event to its BeginDrag entry, and leaving switches it off. OnAttack plays the
 * attack effect and performs the attack at the pointer position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AttackInputArea : MonoBehaviour, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler {
	[SerializeField] EventTrigger eventTrigger;

	public AttackInputArea() {
	}

	public void DisableEventTrigger() {
		eventTrigger.enabled = false;
	}

	public void EnableEventTrigger() {
		eventTrigger.enabled = true;
	}

	public void OnPointerEnter(PointerEventData e) {
		EnableEventTrigger();

		// Passing the enter event to the BeginDrag entry attacks as soon as the pointer arrives,
		// not only on a fresh press.
		eventTrigger.OnBeginDrag(e);
	}

	public void OnPointerExit(PointerEventData e) {
		DisableEventTrigger();
	}

	/// <summary>
	/// The EventTrigger's PointerDown, BeginDrag and Drag entries: attacks at the pointer.
	/// </summary>
	public void OnAttack(BaseEventData e) {
		Vector2 position = ((PointerEventData)e).position;
		HomeSceneScreenManager.Instance.GetEffect<AttackEffect>().Play(position);
		Attack.Instance.Do(position);
	}

}
