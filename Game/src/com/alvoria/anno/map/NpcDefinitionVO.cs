/*
 * Sealed NPC definition whose serialization is delegated fully to BaseNPCDefinitionVO without
 * extra fields.
 */
using flash.xml;
using flash.utils;
using flash.net;
using flash;
using flash.display;
using flash.events;
using FluorineFx.AMF3;

namespace com.alvoria.anno.map
{
    public sealed class NPCDefinitionVO : BaseNPCDefinitionVO
	{
		public NPCDefinitionVO()
		{
		}
		
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}
	}
}
