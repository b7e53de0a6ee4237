/*
 * Declares AllowShipEffectsVO; all its members come from BaseAllowShipEffectsVO.
 */
namespace com.alvoria.anno.ship {
	public class AllowShipEffectsVO : BaseAllowShipEffectsVO {
	}
}
