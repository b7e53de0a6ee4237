using FluorineFx.AMF3;

namespace flex.messaging.messages
{
	/// <summary>
	/// The server's answer when handling a message failed.
	/// </summary>
	[RemotingClass("flex.messaging.messages.ErrorMessage")]
	public class ErrorMessage : AcknowledgeMessage
	{
		public string faultCode { get; set; }

		public string faultString { get; set; }

		public string faultDetail { get; set; }

		public object rootCause { get; set; }

		public object extendedData { get; set; }
	}
}
