using FluorineFx.AMF3;

namespace flex.messaging.messages
{
	/// <summary>
	/// A call of the method operation on the remote service named by destination (and source);
	/// the body holds the arguments.
	/// </summary>
	[RemotingClass("flex.messaging.messages.RemotingMessage")]
	public class RemotingMessage : AsyncMessage
	{
		public string operation { get; set; }

		public string source { get; set; }
	}
}
