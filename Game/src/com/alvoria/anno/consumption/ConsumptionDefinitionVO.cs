/*
 * Concrete consumption definition; AMF3 encoding and decoding pass straight to
 * BaseConsumptionDefinitionVO, so its wire layout is amount then id with nothing added.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.consumption
{
    public class ConsumptionDefinitionVO : BaseConsumptionDefinitionVO, IExternalizable
	{
		public ConsumptionDefinitionVO()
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
