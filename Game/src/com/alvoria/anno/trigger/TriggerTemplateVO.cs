
/*
 * Empty subclass that adds nothing to BaseTriggerTemplateVO.
 */
namespace com.alvoria.anno.trigger
{
	public class TriggerTemplateVO : BaseTriggerTemplateVO
	{
		public TriggerTemplateVO()
		{
		}
	}
}
