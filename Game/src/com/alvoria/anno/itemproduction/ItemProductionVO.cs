/*
 * Item production type whose only member is its constructor.
 */
namespace com.alvoria.anno.itemproduction
{
	public class ItemProductionVO : BaseItemProductionVO
	{
		
		public ItemProductionVO() : base()
		{
		}
	}
}
