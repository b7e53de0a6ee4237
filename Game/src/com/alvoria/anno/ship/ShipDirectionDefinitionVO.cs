/*
 * Declares ShipDirectionDefinitionVO; all its members come from BaseShipDirectionDefinitionVO.
 */
namespace com.alvoria.anno.ship {
	public class ShipDirectionDefinitionVO : BaseShipDirectionDefinitionVO {
	}
}
