/*
 * Gives the base mail content type a public parameterless constructor and nothing more.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.mail
{
	public class MailContentVO : BaseMailContentVO
	{
		
		public MailContentVO() : base()
		{
		}
	}
}
