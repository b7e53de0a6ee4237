namespace flash.events {
	/// <summary>
	/// An event that reports a failure with a text.
	/// </summary>
	public class ErrorEvent : Event {
		public string text;

		public ErrorEvent(string type, bool bubbles = false, bool cancelable = false, string text = "") : base(type, bubbles, cancelable) {
			this.text = text;
		}

		public override Event clone() {
			return new ErrorEvent(type, bubbles, cancelable, text);
		}
	}
}
