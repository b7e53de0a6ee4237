/*
 * Cost container with buyout; all fields and behaviour come from BaseCostContainerWithBuyoutVO.
 */
namespace com.alvoria.anno.cost {
	public sealed class CostContainerWithBuyoutVO : BaseCostContainerWithBuyoutVO {
		public CostContainerWithBuyoutVO() {
		}
	}
}
