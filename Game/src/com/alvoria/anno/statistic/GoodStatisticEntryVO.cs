/*
 * GoodStatisticEntryVO adds nothing to BaseGoodStatisticEntryVO, so every member is inherited.
 */
namespace com.alvoria.anno.statistic {
	public class GoodStatisticEntryVO : BaseGoodStatisticEntryVO {
	}
}
