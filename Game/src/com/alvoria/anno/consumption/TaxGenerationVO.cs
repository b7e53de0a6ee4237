/*
 * Instantiable tax generation object whose AMF3 read and write pass straight to
 * BaseTaxGenerationVO and add no data of their own.
 */
using flash.net;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.consumption
{
    public class TaxGenerationVO :  BaseTaxGenerationVO, IExternalizable
	{
		public TaxGenerationVO()
		{
		}
		
		public override void writeExternal(IDataOutput _out)
		{
			base.writeExternal(_out);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}
	}
}
