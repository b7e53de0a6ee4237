using System;
using System.Collections.Generic;

using RalroTix.Logging;

namespace RalroTix.InAppPurchase {
	/// <summary>
	/// This class wraps the platform's shop manager: it turns the store's answers into the
	/// shop's own types and remembers whether billing is supported.
	/// </summary>
	static public class ShopManager {
		#region Events

		/// Fired when the inventory query answers: the products known to the store, and the paid
		/// purchases not yet finished.
		public static event Action<List<InAppProduct>, List<ShopTransaction>> productsReceivedEvent;

		public static event Action<string> productsFailedEvent;

		/// Fired when the store has taken payment for a purchase.
		public static event Action<ShopTransaction> purchaseSucceededEvent;

		/// Fired when a purchase ended without payment; the flag tells a cancel by the user.
		public static event Action<string, bool> purchaseFailedEvent;

		#endregion

		/// <summary>
		/// False until the store says billing is supported, and again after it says it is not.
		/// </summary>
		private static bool sBillingSupported;

		static ShopManager() {
			GoogleIABManager.billingSupportedEvent += () => sBillingSupported = true;
			GoogleIABManager.billingNotSupportedEvent += onBillingNotSupported;
			GoogleIABManager.queryInventorySucceededEvent += onQueryInventorySucceeded;
			GoogleIABManager.queryInventoryFailedEvent += onQueryInventoryFailed;
			GoogleIABManager.purchaseSucceededEvent += onPurchaseSucceeded;
			GoogleIABManager.purchaseFailedEvent += onPurchaseFailed;
		}

		/// <summary>
		/// Subscribes to the store's events before the first call into the store.
		/// </summary>
		internal static void setup() {
		}

		public static bool isGoogleBillingSupported() {
			return sBillingSupported;
		}

		private static void onBillingNotSupported(string error) {
			sBillingSupported = false;
			Log.xwarn("IAP", "ShopManager.onBillingNotSupported({0})", error);
		}

		private static void onQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
			var products = new List<InAppProduct>();
			foreach (var info in skus) {
				products.Add(new InAppProduct {
					id = info.productId,
					title = info.title,
					description = info.description,
					formattedPrice = info.price,
					currencyCode = info.priceCurrencyCode,
					priceAmountMicros = info.priceAmountMicros
				});
			}
			var owned = new List<ShopTransaction>();
			foreach (var purchase in purchases)
				owned.Add(toTransaction(purchase));

			productsReceivedEvent.call(products, owned);
		}

		private static void onQueryInventoryFailed(string error) {
			productsFailedEvent.call(error);
		}

		private static void onPurchaseSucceeded(GooglePurchase purchase) {
			purchaseSucceededEvent.call(toTransaction(purchase));
		}

		private static void onPurchaseFailed(string error, int response) {
			purchaseFailedEvent.call(error, response == GoogleIAB.BILLING_RESPONSE_RESULT_USER_CANCELED);
		}

		private static ShopTransaction toTransaction(GooglePurchase purchase) {
			return new ShopTransaction(purchase.productId, purchase.orderId, purchase.originalJson, purchase.signature);
		}
	}
}
