/*
 * Declares VisualShipVO; all its members come from BaseVisualShipVO.
 */
namespace com.alvoria.anno.ship {
	public class VisualShipVO : BaseVisualShipVO {
	}
}
