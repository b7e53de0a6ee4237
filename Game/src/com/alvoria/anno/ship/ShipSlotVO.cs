/*
 * Declares ShipSlotVO; all its members come from BaseShipSlotVO.
 */
namespace com.alvoria.anno.ship {
	public class ShipSlotVO : BaseShipSlotVO {
	}
}
