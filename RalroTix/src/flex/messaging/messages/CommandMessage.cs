using FluorineFx.AMF3;

namespace flex.messaging.messages
{
	/// <summary>
	/// A message to the messaging system itself rather than to a service; operation says which
	/// (5 is the client ping).
	/// </summary>
	[RemotingClass("flex.messaging.messages.CommandMessage")]
	public class CommandMessage : AsyncMessage
	{
		public int operation { get; set; }
	}
}
