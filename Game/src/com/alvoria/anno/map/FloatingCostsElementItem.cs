/*
 * Data item that pairs a colour choice with a list of cost entries for a floating map display.
 */
namespace com.alvoria.anno.map
{
	using com.alvoria.anno.cost;

	public class FloatingCostsElementItem : FloatingElementItem
	{
		public FloatingElementColorTransforms color;
		public System.Collections.Generic.List<CostEntryVO> costList;

		public FloatingCostsElementItem() : base()
		{
		}
	}
}
