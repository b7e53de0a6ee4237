namespace flash.events {
	/// <summary>
	/// Sent when a load fails on the way (no connection, refused, broken transfer).
	/// </summary>
	public class IOErrorEvent : ErrorEvent {
		public const string IO_ERROR = "ioError";

		public IOErrorEvent(string type, bool bubbles = false, bool cancelable = false, string text = "") : base(type, bubbles, cancelable, text) {
		}

		public override Event clone() {
			return new IOErrorEvent(type, bubbles, cancelable, text);
		}
	}
}
