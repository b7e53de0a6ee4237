/*
 * Forwards shop operations to the GoogleIAB plugin, with init needed first, and asks ShopManager
 * whether billing is supported.
 */
using UnityEngine;

namespace RalroTix.InAppPurchase {
	static class PlatformShopBinding {
		public static void init(string key) {
			GoogleIAB.init(key);
			// Signature checking is switched on right after init.
			GoogleIAB.setAutoVerifySignatures(true);
		}
		
		public static void exit() {
			GoogleIAB.unbindService();
		}
		
		public static bool canPay() {
			return ShopManager.isGoogleBillingSupported();
		}
		
		public static void requestProducts(string[] ids) {
			GoogleIAB.queryInventory(ids);
		}

		public static bool purchaseProduct(string id, string developerPayload = "") {
			GoogleIAB.purchaseProduct(id, developerPayload);
			// Returns true once the plugin call is made, whatever the purchase outcome;
			// finishPurchase does the same.
			return true;
		}
		
		public static bool finishPurchase(string id) {
			GoogleIAB.consumeProduct(id);
			return true;
		}
	}
}
