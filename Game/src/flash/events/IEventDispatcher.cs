using System;

namespace flash.events {
	/// <summary>
	/// Something that sends events to listeners registered by event type. A listener is any
	/// one-argument delegate whose parameter accepts the event sent.
	/// </summary>
	public interface IEventDispatcher {
		void addEventListener(string type, Delegate listener, bool useCapture = false, int priority = 0, bool useWeakReference = false);
		void removeEventListener(string type, Delegate listener, bool useCapture = false);
		bool dispatchEvent(Event @event);
	}
}
