/*
 * Gives the base sent mail type a public parameterless constructor and nothing more.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.mail
{
	public class SentMailVO : BaseSentMailVO
	{
		
		public SentMailVO() : base()
		{
		}
	}
}
