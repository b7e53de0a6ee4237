namespace flash.events {
	/// <summary>
	/// Sent by a Timer on each tick (TIMER) and after its last tick (TIMER_COMPLETE).
	/// </summary>
	public class TimerEvent : Event {
		public const string TIMER = "timer";
		public const string TIMER_COMPLETE = "timerComplete";

		public TimerEvent(string type, bool bubbles = false, bool cancelable = false) : base(type, bubbles, cancelable) {
		}

		public override Event clone() {
			return new TimerEvent(type, bubbles, cancelable);
		}
	}
}
