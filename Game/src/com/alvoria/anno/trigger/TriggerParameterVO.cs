
/*
 * Empty subclass that adds nothing to BaseTriggerParameterVO.
 */
namespace com.alvoria.anno.trigger
{
	public class TriggerParameterVO : BaseTriggerParameterVO
	{
		public TriggerParameterVO()
		{
		}
	}
}
