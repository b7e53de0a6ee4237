/*
 * Achievement object that can be instantiated; writeExternal and readExternal forward to
 * BaseAchievementVO and add nothing.
 */
using flash.utils;
using flash;
using flash.display;
using flash.events;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public class AchievementVO : BaseAchievementVO, IExternalizable
	{
		public AchievementVO()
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
