
/*
 * Response whose constructor records the visible zone and island at creation time, plus a trigger
 * entity id and value that both default to 0.
 */
namespace com.alvoria.anno.trigger
{
	public class UserTriggerResponseVO : BaseUserTriggerResponseVO
	{
		public UserTriggerResponseVO(int _triggerEntityId = 0, int _value = 0)
		{
			this.zoneId = global.ui.mVisibleZoneId;
			this.islandId = global.ui.mVisibleIslandId;
			this.triggerEntityId = _triggerEntityId;
			this.value = _value;
		}
	}
}
