/*
 * Declares ShipDefinitionVO; all its members come from BaseShipDefinitionVO.
 */
namespace com.alvoria.anno.ship {
	public class ShipDefinitionVO : BaseShipDefinitionVO {
	}
}
