/*
 * Marks the base transporter definition as AMF3-externalizable through FluorineFx's
 * IExternalizable interface.
 */
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno.gameobjects;


namespace com.alvoria.anno.logistic
{
	public class TransporterDefinitionVO : BaseTransporterDefinitionVO, IExternalizable
	{
		
		public TransporterDefinitionVO() : base()
		{
		}
	}
}
