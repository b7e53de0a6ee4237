/*
 * Concrete action type object; its AMF3 methods only call the BaseActionTypeVO versions, so no
 * data is added.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
    public class ActionTypeVO :BaseActionTypeVO, IExternalizable
	{
		public ActionTypeVO()
		{
		}
		
		public override void writeExternal(IDataOutput _out)
		{
			base.writeExternal(_out);
			return;
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			return;
		}
	}
}
