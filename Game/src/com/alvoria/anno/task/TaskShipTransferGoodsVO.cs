/*
 * TaskShipTransferGoodsVO is a bare subclass of BaseTaskShipTransferGoodsVO with nothing added.
 */
namespace com.alvoria.anno.task {
	public class TaskShipTransferGoodsVO : BaseTaskShipTransferGoodsVO {
	}
}
