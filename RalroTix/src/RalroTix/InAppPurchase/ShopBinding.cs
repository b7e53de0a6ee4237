namespace RalroTix.InAppPurchase {
	/// <summary>
	/// This class wraps a platform's shop binding.
	/// </summary>
	static public class ShopBinding {
		/// <summary>
		/// Connects to the store; key is the store's public key that purchases are checked with.
		/// </summary>
		static public void init(string key) {
			ShopManager.setup();
			PlatformShopBinding.init(key);
		}

		static public void exit() {
			PlatformShopBinding.exit();
		}

		/// <summary>
		/// True once the store has said that this device can pay.
		/// </summary>
		static public bool canPay() {
			return PlatformShopBinding.canPay();
		}

		static public void requestProducts(string[] ids) {
			PlatformShopBinding.requestProducts(ids);
		}

		static public bool purchaseProduct(string id, string developerPayload) {
			return PlatformShopBinding.purchaseProduct(id, developerPayload);
		}

		static public bool finishPurchase(string id) {
			return PlatformShopBinding.finishPurchase(id);
		}
	}
}
