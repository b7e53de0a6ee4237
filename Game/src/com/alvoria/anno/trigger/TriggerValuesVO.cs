
/*
 * Empty subclass that adds nothing to BaseTriggerValuesVO.
 */
namespace com.alvoria.anno.trigger
{
	public class TriggerValuesVO : BaseTriggerValuesVO
	{
		public TriggerValuesVO()
		{
		}
	}
}
