/*
 * Influence area type definition that can be created directly; its serialization is inherited
 * unchanged through calls to the base methods.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.influencearea
{
    public class InfluenceAreaTypeDefinitionVO : BaseInfluenceAreaTypeDefinitionVO, IExternalizable
	{
		public InfluenceAreaTypeDefinitionVO()
		{
			return;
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
