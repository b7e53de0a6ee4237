using com.alvoria.anno.logistic;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Transporters the server sends between buildings of the visible island. None is drawn, so
	/// nothing is kept of them.
	/// </summary>
	public class TransporterController : flash.Object
	{
		public virtual void createTransporter(TransporterVO _transporter)
		{
		}
	}
}
