/*
 * Declares ShipLayerDefinitionVO; all its members come from BaseShipLayerDefinitionVO.
 */
namespace com.alvoria.anno.ship {
	public class ShipLayerDefinitionVO : BaseShipLayerDefinitionVO {
	}
}
