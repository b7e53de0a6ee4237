/*
 * Empty subclass of BaseShopOverlayDefinitionVO; typed lists of it are enumerated in flash.Object.
 */
namespace com.alvoria.anno.shop {
	public class ShopOverlayDefinitionVO : BaseShopOverlayDefinitionVO {
	}
}
