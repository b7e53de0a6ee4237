/*
 * Gives the base received mail type a public parameterless constructor and nothing more.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.mail
{
	public class ReceivedMailVO : BaseReceivedMailVO
	{
		
		public ReceivedMailVO() : base()
		{
		}
	}
}
