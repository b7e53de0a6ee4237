/*
 * Declares ShipLayerEntryDefinitionVO; all its members come from BaseShipLayerEntryDefinitionVO.
 */
namespace com.alvoria.anno.ship {
	public class ShipLayerEntryDefinitionVO : BaseShipLayerEntryDefinitionVO {
	}
}
