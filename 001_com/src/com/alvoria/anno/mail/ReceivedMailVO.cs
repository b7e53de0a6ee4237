using FluorineFx;
using FluorineFx.AMF3;
using FluorineFx.IO;



namespace com.alvoria.anno.mail
{
	public class ReceivedMailVO : BaseReceivedMailVO
	{
		
		public ReceivedMailVO() : base()
		{
		}
	}
}
