/*
 * Production order type adding nothing but a parameterless constructor.
 */
namespace com.alvoria.anno.itemproduction
{
	public class ItemProductionOrderVO : BaseItemProductionOrderVO
	{
		
		public ItemProductionOrderVO() : base()
		{
		}
	}
}
