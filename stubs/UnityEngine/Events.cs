// Stand-in for Unity's engine: UnityEngine.Events (UnityEvent, UnityAction) and UnityEngine.EventSystems
// (pointer handler interfaces, event data, EventTrigger). No input system: the host calls the handlers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		internal List<Delegate> listeners = new List<Delegate>();

		// A copy for Instantiate: listeners whose target is inside the copied tree call the copy.
		internal UnityEventBase Clone(Dictionary<Object, Object> map)
		{
			var copy = (UnityEventBase)Activator.CreateInstance(this.GetType(), true);
			foreach (var listener in this.listeners)
			{
				if (listener.Target is Object target && map.TryGetValue(target, out var mapped))
				{
					copy.listeners.Add(Delegate.CreateDelegate(listener.GetType(), mapped, listener.Method));
				}
				else
				{
					copy.listeners.Add(listener);
				}
			}
			return copy;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { this.listeners.Add(call); }
		public void RemoveListener(UnityAction call) { this.listeners.Remove(call); }

		public void Invoke()
		{
			foreach (UnityAction call in this.listeners.ToArray()) call();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { this.listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in this.listeners.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

	public abstract class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		/// <summary>
		/// Never set, so this is always null here, while Unity returns the active event system.
		/// </summary>
		public static EventSystem current { get; }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public enum EventTriggerType
	{
		PointerDown = 2,
		Drag = 5,
		BeginDrag = 13,
	}

	/// <summary>Runs the callbacks of its entries for the pointer events it receives.</summary>
	public class EventTrigger : MonoBehaviour
	{
		[Serializable]
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (var entry in this.triggers.ToArray())
			{
				if (entry.eventID == id) entry.callback.Invoke(eventData);
			}
		}

		/// <summary>
		/// Only BeginDrag is routed to the entries in this stub, so PointerDown and Drag entries
		/// never fire; Unity's EventTrigger also implements the other pointer and drag handlers.
		/// </summary>
		public virtual void OnBeginDrag(PointerEventData eventData) { this.Execute(EventTriggerType.BeginDrag, eventData); }
	}
}
