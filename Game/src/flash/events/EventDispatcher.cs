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
			List<Listener> listeners;
			if (!mListeners.TryGetValue(type, out listeners)) {
				listeners = new List<Listener>();
				mListeners[type] = listeners;
			}
			if (indexOf(listeners, listener) >= 0) {
				return;
			}
			int at = listeners.Count;
			while (at > 0 && listeners[at - 1].priority < priority) {
				--at;
			}
			listeners.Insert(at, new Listener { handler = listener, priority = priority });
		}

		public void removeEventListener(string type, Delegate listener, bool useCapture = false) {
			List<Listener> listeners;
			if (listener == null || !mListeners.TryGetValue(type, out listeners)) {
				return;
			}
			int i = indexOf(listeners, listener);
			if (i >= 0) {
				listeners.RemoveAt(i);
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
			List<Listener> listeners;
			if (mListeners.TryGetValue(@event.type, out listeners) && listeners.Count > 0) {
				foreach (Listener listener in listeners.ToArray()) {
					invoke(listener.handler, @event);
				}
			}
			return true;
		}

		/// <summary>
		/// The same method on the same object counts as the same listener, whatever delegate type
		/// wraps it.
		/// </summary>
		private static int indexOf(List<Listener> listeners, Delegate listener) {
			for (int i = 0; i < listeners.Count; ++i) {
				Delegate handler = listeners[i].handler;
				if (handler == listener || (handler.Target == listener.Target && handler.Method == listener.Method)) {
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
