namespace flash.events {
	/// <summary>
	/// Sent when a load is refused for security reasons (for example a malformed address).
	/// </summary>
	public class SecurityErrorEvent : ErrorEvent {
		public const string SECURITY_ERROR = "securityError";

		public SecurityErrorEvent(string type, bool bubbles = false, bool cancelable = false, string text = "") : base(type, bubbles, cancelable, text) {
		}

		public override Event clone() {
			return new SecurityErrorEvent(type, bubbles, cancelable, text);
		}
	}
}
