
/*
 * Empty subclass that adds nothing to BaseTriggerDefinitionVO.
 */
namespace com.alvoria.anno.trigger
{
	public class TriggerDefinitionVO : BaseTriggerDefinitionVO
	{
		public TriggerDefinitionVO()
		{
		}
	}
}
