/*
 * Holds the identifiers and signed purchase data of one store purchase, and can turn them into a
 * GoogleReceipt.
 */
namespace RalroTix.InAppPurchase {
	/// <summary>
	/// A purchase the store reported as paid.
	/// </summary>
	public class ShopTransaction {
		public readonly string productId;
		public readonly string orderId;
		public readonly string purchaseData;
		public readonly string signature;

		public ShopTransaction(string productId, string orderId, string purchaseData, string signature) {
			this.productId = productId;
			this.orderId = orderId;
			this.purchaseData = purchaseData;
			this.signature = signature;
		}

		public Receipt buildReceipt() {
			// Null or empty purchase data gives no receipt, and a null signature becomes an empty
			// string.
			return string.IsNullOrEmpty(purchaseData) ? null : new GoogleReceipt(purchaseData, signature ?? string.Empty);
		}
	}
}
