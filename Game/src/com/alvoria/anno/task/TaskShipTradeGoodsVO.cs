/*
 * TaskShipTradeGoodsVO declares no members beyond those of BaseTaskShipTradeGoodsVO.
 */
namespace com.alvoria.anno.task {
	public class TaskShipTradeGoodsVO : BaseTaskShipTradeGoodsVO {
	}
}
