using FluorineFx.AMF3;

namespace flex.messaging.messages
{
	/// <summary>
	/// A message that may answer another: correlationId is the messageId of the message answered.
	/// </summary>
	[RemotingClass("flex.messaging.messages.AsyncMessage")]
	public class AsyncMessage : AbstractMessage
	{
		public string correlationId { get; set; }
	}
}
