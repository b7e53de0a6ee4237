/*
 * Declares PurchaseShopItemMessageVO; all its members come from BasePurchaseShopItemMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class PurchaseShopItemMessageVO : BasePurchaseShopItemMessageVO {
	}
}
