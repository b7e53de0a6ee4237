namespace flash.events {
	/// <summary>
	/// An event of a given type, sent by an EventDispatcher to the listeners of that type. The
	/// dispatcher sets target and currentTarget.
	/// </summary>
	public class Event : Object {
		public const string COMPLETE = "complete";

		public readonly string type;
		public readonly bool bubbles;
		public readonly bool cancelable;
		public object target;
		public object currentTarget;
		public uint eventPhase;

		public Event(string type, bool bubbles = false, bool cancelable = false) {
			this.type = type;
			this.bubbles = bubbles;
			this.cancelable = cancelable;
		}

		public virtual Event clone() {
			return new Event(type, bubbles, cancelable);
		}
		public override string toString() {
			return string.Format("[{0} type=\"{1}\" bubbles={2} cancelable={3}]", GetType().Name, type, bubbles, cancelable);
		}
	}
}
