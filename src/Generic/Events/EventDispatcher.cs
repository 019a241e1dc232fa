using System.Collections.Generic;

namespace Generic.Events
{
	/// <summary>
	/// Keeps listeners per event type. Initialize does nothing here; subclasses override it.
	/// </summary>
	public class EventDispatcher : IEventDispatcher , IInitialize
	{
		private EventListenerContainer container;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EventDispatcher()
		{
			this.container = new EventListenerContainer();
		}

		public virtual void Initialize()
		{ }

		/// <summary>
		/// リスナー追加
		/// </summary>
		public void AddListener(string type, EventListener listener)
		{
			this.container.Add(type, listener);
		}

		/// <summary>
		/// リスナー削除
		/// </summary>
		public void RemoveListener(string type, EventListener listener)
		{
			this.container.Remove(type, listener);
		}

		/// <summary>
		/// リスナー全削除
		/// </summary>
		public void RemoveAllListeners()
		{
			this.container.RemoveAll();
		}

		/// <summary>
		/// イベント通知
		/// </summary>
		public void DispatchEvent(IEvent e)
		{
			List<EventListener> list = this.container.GetList(e.Type);
			// Nothing happens when the type has no listeners.
			if((list == null) || (list.Count == 0))
			{
				return;
			}

			// A copy is walked, so a listener removed during dispatch does not shift the others.
			list = new List<EventListener>(list);

			// The length is taken before the loop, so listeners added during dispatch are not
			// called in this pass.
			int len = list.Count;
			for (int i = 0; i < len; i++)
			{
				EventListener listener = list[i];
				// Null entries are skipped.
				if (listener == null)
				{
					continue;
				}

				listener(e);
			}
		}
	}
}
