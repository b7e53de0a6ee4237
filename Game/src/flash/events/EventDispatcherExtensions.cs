/*
 * Forwards listener registration and removal to the dispatcher, passing each argument through
 * unchanged, so duplicate and priority handling is the dispatcher's own.
 */
using System;

namespace flash.events {
	/// <summary>
	/// Listener registration on any IEventDispatcher, callable as a static function.
	/// </summary>
	public static class EventDispatcherExtensions {
		public static void addEventListener(this IEventDispatcher dispatcher, string type, Delegate listener, bool useCapture = false, int priority = 0, bool useWeakReference = false) {
			// A null dispatcher throws NullReferenceException here, since the call is made on it
			// directly.
			dispatcher.addEventListener(type, listener, useCapture, priority, useWeakReference);
		}
		public static void removeEventListener(this IEventDispatcher dispatcher, string type, Delegate listener, bool useCapture = false) {
			dispatcher.removeEventListener(type, listener, useCapture);
		}
	}
}
