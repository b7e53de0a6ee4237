/*
 * Transporter send message type adding only a parameterless constructor.
 */
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.logistic
{
	public class SendTransporterMessageVO : BaseSendTransporterMessageVO
	{
		
		public SendTransporterMessageVO() : base()
		{
		}
	}
}
