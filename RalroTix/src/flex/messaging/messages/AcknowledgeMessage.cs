using FluorineFx.AMF3;

namespace flex.messaging.messages
{
	/// <summary>
	/// The server's answer to a message; its body is the result.
	/// </summary>
	[RemotingClass("flex.messaging.messages.AcknowledgeMessage")]
	public class AcknowledgeMessage : AsyncMessage
	{
	}
}
