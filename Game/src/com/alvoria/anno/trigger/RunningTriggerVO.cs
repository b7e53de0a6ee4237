
/*
 * Empty subclass that adds nothing to BaseRunningTriggerVO.
 */
namespace com.alvoria.anno.trigger
{
	public class RunningTriggerVO : BaseRunningTriggerVO
	{
		public RunningTriggerVO()
		{
		}
	}
}
