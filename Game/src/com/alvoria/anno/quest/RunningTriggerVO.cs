/*
 * Running trigger object that can be created directly and serializes exactly as
 * BaseRunningTriggerVO does, adding nothing to the stream.
 */
using flash.xml;
using flash.utils;
using flash.net;
using flash;
using flash.display;
using flash.events;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public class RunningTriggerVO : BaseRunningTriggerVO, IExternalizable
	{
		public RunningTriggerVO()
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
