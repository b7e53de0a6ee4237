/*
 * Response to a user trigger, built from a trigger entity id and a value that both default to 0;
 * AMF3 encoding and decoding come from the base class.
 */
using flash.utils;
using flash.net;
using flash.events;
using flash.display;
using com.alvoria.anno.serialization;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public class UserTriggerResponseVO : BaseUserTriggerResponseVO, IExternalizable
	{
		public UserTriggerResponseVO(int _triggerEntityId=0, int _value=0)
		{
            triggerEntityId = _triggerEntityId;
            value = _value;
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
