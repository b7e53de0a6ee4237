namespace flash.events {
	/// <summary>
	/// Carries the HTTP status code of a load; 0 when no response came.
	/// </summary>
	public class HTTPStatusEvent : Event {
		public const string HTTP_STATUS = "httpStatus";

		public readonly int status;

		public HTTPStatusEvent(string type, bool bubbles = false, bool cancelable = false, int status = 0) : base(type, bubbles, cancelable) {
			this.status = status;
		}

		public override Event clone() {
			return new HTTPStatusEvent(type, bubbles, cancelable, status);
		}
	}
}
