using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace flash.events {
	/// <summary>
	/// Keeps listeners per event type and calls them on dispatchEvent: higher priority first,
	/// then in the order added. A listener added twice for a type is kept once. The listeners
	/// called are those registered when the dispatch starts, so adding or removing during a
	/// dispatch takes effect from the next one.
	/// </summary>
	public class EventDispatcher : Object, IEventDispatcher {
		private struct Listener {
			public Delegate handler;
			public int priority;
		}

		private readonly Dictionary<string, List<Listener>> mListeners = new Dictionary<string, List<Listener>>();

		public void addEventListener(string type, Delegate listener, bool useCapture = false, int priority = 0, bool useWeakReference = false) {
			if (listener == null) {
				throw new ArgumentError("addEventListener: the listener must not be null");
			}
			List<Listener> list;
			if (!mListeners.TryGetValue(type, out list)) {
				list = new List<Listener>();
				mListeners[type] = list;
			}
			if (indexOf(list, listener) >= 0) {
				return;
			}
			int at = list.Count;
			while (at > 0 && list[at - 1].priority < priority) {
				--at;
			}
			list.Insert(at, new Listener { handler = listener, priority = priority });
		}

		public void removeEventListener(string type, Delegate listener, bool useCapture = false) {
			List<Listener> list;
			if (listener == null || !mListeners.TryGetValue(type, out list)) {
				return;
			}
			int i = indexOf(list, listener);
			if (i >= 0) {
				list.RemoveAt(i);
			}
		}

		/// <summary>
		/// An event that was sent before is sent as a clone. Always returns true.
		/// </summary>
		public bool dispatchEvent(Event @event) {
			if (@event.target != null) {
				@event = @event.clone();
			}
			@event.target = this;
			@event.currentTarget = this;
			@event.eventPhase = 2;
			List<Listener> list;
			if (mListeners.TryGetValue(@event.type, out list) && list.Count > 0) {
				foreach (Listener listener in list.ToArray()) {
					invoke(listener.handler, @event);
				}
			}
			return true;
		}

		/// <summary>
		/// The same method on the same object counts as the same listener, whatever delegate type
		/// wraps it.
		/// </summary>
		private static int indexOf(List<Listener> list, Delegate listener) {
			for (int i = 0; i < list.Count; ++i) {
				Delegate d = list[i].handler;
				if (d == listener || (d.Target == listener.Target && d.Method == listener.Method)) {
					return i;
				}
			}
			return -1;
		}

		private static void invoke(Delegate handler, Event @event) {
			Action<Event> action = handler as Action<Event>;
			if (action != null) {
				action(@event);
				return;
			}
			try {
				handler.DynamicInvoke(@event);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
