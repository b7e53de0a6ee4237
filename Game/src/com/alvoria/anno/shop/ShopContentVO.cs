/*
 * ShopContentVO inherits everything from BaseShopContentVO and declares no members itself.
 */
namespace com.alvoria.anno.shop {
	public class ShopContentVO : BaseShopContentVO {
	}
}
