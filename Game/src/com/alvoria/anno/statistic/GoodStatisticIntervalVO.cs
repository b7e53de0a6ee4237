/*
 * Empty subclass of BaseGoodStatisticIntervalVO, read by casting elements of ComponentVO lists.
 */
namespace com.alvoria.anno.statistic {
	public class GoodStatisticIntervalVO : BaseGoodStatisticIntervalVO {
	}
}
