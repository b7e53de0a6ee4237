/*
 * Seals the base new-mail message type, adding only a public parameterless constructor.
 */
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno.item;



namespace com.alvoria.anno.mail
{
	public sealed class NewMailMessageVO : BaseNewMailMessageVO
	{
		
		public NewMailMessageVO() : base()
		{
		}
	}
}
