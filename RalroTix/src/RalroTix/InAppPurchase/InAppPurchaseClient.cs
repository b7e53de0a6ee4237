using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using RalroTix.Http;
using RalroTix.Logging;

namespace RalroTix.InAppPurchase {
	/// <summary>
	/// Sells the purchase server's products through the store, one purchase at a time. A purchase
	/// succeeds only when the store was paid and the purchase server accepted the store's receipt;
	/// a paid purchase is remembered (rememberPurchaseTransaction) until the server has answered,
	/// so that a purchase the server could not be asked about is asked about again at the next start.
	/// Store answers arrive on the thread that called the store; the server is asked on the shop
	/// thread and its answer handled on the main thread.
	/// </summary>
	public class InAppPurchaseClient {
		private const string PRODUCTS = "products";

		public event Action<List<InAppProduct>> productListReceived;
		public event Action<string> productListRequestFailed;
		public event Action<InAppPurchaseTransaction> startedPurchase;
		public event Action<InAppPurchaseTransaction> cancelledPurchase;
		public event Action<InAppPurchaseTransaction> successfulPurchase;
		public event Action<InAppPurchaseTransaction> failedPurchase;
		public event Action<InAppPurchaseTransaction> rememberPurchaseTransaction;
		public event Action<InAppPurchaseTransaction> forgetPurchaseTransaction;

		private readonly InAppPurchaseContext mContext;
		private readonly AsyncTaskProcessor mShopThread;
		private volatile IProductGroup mProductGroup;
		private List<InAppProduct> mProducts = new List<InAppProduct>();
		/// <summary>
		/// The running purchase: started at the store, or paid and waiting for the purchase server.
		/// </summary>
		private InAppPurchaseTransaction mTransaction;
		/// <summary>
		/// A paid purchase from the save system, asked about once the products are requested.
		/// </summary>
		private InAppPurchaseTransaction mPendingTransaction;
		private bool mClosed;

		public InAppPurchaseClient(InAppPurchaseContext context, InAppPurchaseTransaction transaction) {
			mContext = context;
			mShopThread = new AsyncTaskProcessor("IAP");

			if (transaction != null && transaction.successfulShopTransaction != null)
				mPendingTransaction = transaction;

			ShopManager.productsReceivedEvent += onProductsReceived;
			ShopManager.productsFailedEvent += onProductsFailed;
			ShopManager.purchaseSucceededEvent += onPurchaseSucceeded;
			ShopManager.purchaseFailedEvent += onPurchaseFailed;

			ShopBinding.init(context.licenseKey);
		}

		public IProductGroup productGroup {
			get { return mProductGroup; }
		}

		public void scheduleOnShopThread(Action action) {
			mShopThread.add(action);
		}

		/// <summary>
		/// Loads the product group from the purchase server; blocks, so it runs on the shop thread.
		/// The group stays null when the server cannot be reached or answers something else.
		/// </summary>
		public void webDownloadProductGroup() {
			var query = new NameValueCollection();
			query.Add("app", mContext.appId);
			query.Add("store", mContext.store.ToString());
			query.Add("domain", mContext.storeDomain);

			var request = HttpVerbs.makeRequest(HttpVerb.GET, mContext.makeUrl(PRODUCTS) + "?" + query.urlEncode());
			request.maximumRetryCount = 1;
			request.send();

			if (request.response == null) {
				logError("webDownloadProductGroup", request.exception);
				return;
			}
			try {
				mProductGroup = ProductGroup.parse(request.response.text);
			} catch (Exception e) {
				logError("webDownloadProductGroup", e);
			}
		}

		/// <summary>
		/// Asks the store for the product group's products; answers with productListReceived or
		/// productListRequestFailed. A paid purchase from the save system is then asked about.
		/// </summary>
		public void shopRequestProducts() {
			if (mClosed)
				return;
			var group = mProductGroup;
			if (group == null) {
				productListRequestFailed.call("no product group");
			} else {
				var ids = new List<string>();
				foreach (var info in group.getValidProducts())
					ids.Add(info.getStoreId());
				ShopBinding.requestProducts(ids.ToArray());
			}

			var pending = mPendingTransaction;
			mPendingTransaction = null;
			if (pending != null && mTransaction == null) {
				mTransaction = pending;
				verify(pending);
			}
		}

		/// <summary>
		/// Starts the purchase of product at the store. Without a store product, without billing or
		/// while another purchase runs it fails at once.
		/// </summary>
		public void buy(MappedInAppProduct product) {
			if (mClosed)
				return;
			var transaction = new InAppPurchaseTransaction(mContext, product);
			var inAppProduct = product != null ? product.getInAppProduct() : null;

			string refusal = null;
			if (inAppProduct == null)
				refusal = "no store product";
			else if (!ShopBinding.canPay())
				refusal = "billing not supported";
			else if (mTransaction != null)
				refusal = "another purchase is running";
			if (refusal != null) {
				transaction.setStatus(InAppPurchaseStatus.FAILED, refusal);
				failedPurchase.call(transaction);
				return;
			}

			log("buy", inAppProduct);
			mTransaction = transaction;
			transaction.setStatus(InAppPurchaseStatus.STARTED);
			startedPurchase.call(transaction);
			ShopBinding.purchaseProduct(inAppProduct.id, mContext.playerId);
		}

		public void close() {
			if (mClosed)
				return;
			mClosed = true;
			ShopManager.productsReceivedEvent -= onProductsReceived;
			ShopManager.productsFailedEvent -= onProductsFailed;
			ShopManager.purchaseSucceededEvent -= onPurchaseSucceeded;
			ShopManager.purchaseFailedEvent -= onPurchaseFailed;
			ShopBinding.exit();
			mShopThread.stop();
		}

		#region Store answers

		private void onProductsReceived(List<InAppProduct> products, List<ShopTransaction> paidUnfinished) {
			if (mClosed)
				return;
			mProducts = products;
			productListReceived.call(products);

			// A purchase paid earlier whose answer never arrived here is asked about now.
			foreach (var shop in paidUnfinished) {
				if (mTransaction != null)
					break;
				var transaction = new InAppPurchaseTransaction(mContext, map(shop.productId));
				transaction.successfulShopTransaction = shop;
				transaction.setStatus(InAppPurchaseStatus.PAID);
				mTransaction = transaction;
				rememberPurchaseTransaction.call(transaction);
				verify(transaction);
			}
		}

		private void onProductsFailed(string error) {
			if (mClosed)
				return;
			logError("onProductsFailed", error);
			productListRequestFailed.call(error);
		}

		private void onPurchaseSucceeded(ShopTransaction shop) {
			var transaction = mTransaction;
			if (mClosed || transaction == null || transaction.successfulShopTransaction != null || transaction.productIdentifier != shop.productId) {
				// Not the purchase started here; the store keeps it and answers it with the next
				// product request.
				logError("onPurchaseSucceeded", "UNEXPECTED " + shop.productId);
				return;
			}
			transaction.successfulShopTransaction = shop;
			transaction.setStatus(InAppPurchaseStatus.PAID);
			rememberPurchaseTransaction.call(transaction);
			verify(transaction);
		}

		private void onPurchaseFailed(string error, bool cancelled) {
			var transaction = mTransaction;
			if (mClosed || transaction == null || transaction.successfulShopTransaction != null)
				return;
			mTransaction = null;
			transaction.setStatus(cancelled ? InAppPurchaseStatus.CANCELLED : InAppPurchaseStatus.FAILED, error);
			(cancelled ? cancelledPurchase : failedPurchase).call(transaction);
		}

		#endregion

		#region Purchase server

		private void verify(InAppPurchaseTransaction transaction) {
			E.execAsync(scheduleOnShopThread, () => {
				try {
					transaction.verifyWithPurchaseServer();
				} catch (Exception e) {
					transaction.setStatus(InAppPurchaseStatus.SERVER_UNREACHABLE, e.Message);
				}
			}, () => onVerified(transaction));
		}

		private void onVerified(InAppPurchaseTransaction transaction) {
			if (mClosed)
				return;
			if (mTransaction == transaction)
				mTransaction = null;

			switch (transaction.shopGetInAppPurchaseStatus()) {
			case InAppPurchaseStatus.VERIFIED:
				ShopBinding.finishPurchase(transaction.productIdentifier);
				successfulPurchase.call(transaction);
				forgetPurchaseTransaction.call(transaction);
				break;
			case InAppPurchaseStatus.REJECTED:
				failedPurchase.call(transaction);
				forgetPurchaseTransaction.call(transaction);
				break;
			default:
				// Stays remembered: asked about again at the next start.
				failedPurchase.call(transaction);
				break;
			}
		}

		#endregion

		/// <summary>
		/// The product group's item for a store product, with the store's data of it.
		/// </summary>
		private MappedInAppProduct map(string storeId) {
			var storage = new MappedInAppProductStorage();
			var group = mProductGroup;
			var info = group != null ? group.search(storeId) : null;
			storage.itemId = info != null ? info.getUniqueId() : -1;
			foreach (var product in mProducts) {
				if (product.id == storeId)
					storage.inAppProduct = product;
			}
			return storage;
		}

		private static void log(string funcname, object arg) {
			Log.xwarn("IAP", "InAppPurchaseClient.{0}({1})", funcname, arg);
		}

		private static void logError(string funcname, object arg) {
			Log.xerror("IAP", "InAppPurchaseClient.{0}(): {1}", funcname, arg);
		}
	}
}
