using Generic.Events;
using System.Collections.Generic;
using UnityEngine;

namespace Generic.Events
{
	/// <summary>
	/// MonoBehaviourのイベント通知クラス
	/// </summary>
	public class MonoBehaviourEventDispatcher : BaseMonoBehaviour
	{
		private EventListenerContainer container;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MonoBehaviourEventDispatcher()
		{
			// Created in the constructor so listeners can be added before Awake runs.
			this.container = new EventListenerContainer();
		}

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
			// Only null is checked; an empty list just runs no iterations.
			if(list == null)
			{
				return;
			}

			// A copy is walked, so a listener removed during dispatch does not shift the others.
			list = new List<EventListener>(list);

			// The length is taken before the loop, so listeners added during dispatch wait for the
			// next event.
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
