/*
 * Sealed guild rank object; read and write only forward to BaseAnnoGuildRankVO, so the serialized
 * form is exactly the base one.
 */
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.guild
{
    public sealed class AnnoGuildRankVO : BaseAnnoGuildRankVO
	{
		public AnnoGuildRankVO()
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
