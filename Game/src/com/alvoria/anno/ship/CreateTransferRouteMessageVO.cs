/*
 * Declares CreateTransferRouteMessageVO; all its members come from
 * BaseCreateTransferRouteMessageVO.
 */
namespace com.alvoria.anno.ship {
	public class CreateTransferRouteMessageVO : BaseCreateTransferRouteMessageVO {
	}
}
