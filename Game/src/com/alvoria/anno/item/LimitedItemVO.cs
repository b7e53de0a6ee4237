/*
 * Limited item type; its constructor defers to the base class.
 */
namespace com.alvoria.anno.item
{
	public class LimitedItemVO : BaseLimitedItemVO
	{
		
		public LimitedItemVO() : base()
		{
		}
	}
}
