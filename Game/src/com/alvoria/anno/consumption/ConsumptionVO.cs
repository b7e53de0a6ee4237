/*
 * Concrete consumption component whose AMF3 read and write add nothing, leaving the layout as base
 * component data, amount, then definition id.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.consumption
{
    public class ConsumptionVO : BaseConsumptionVO, IExternalizable
	{
		public ConsumptionVO()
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
