/*
 * Threshold price entry; the stepSize, roundOff, max and priceBarrier that roundToPriceBarrier
 * reads come from its base class.
 */
namespace com.alvoria.anno.cost {
	public class ThresholdPriceVO : BaseThresholdPriceVO {
		public ThresholdPriceVO() {
		}
	}
}
