using System;
using System.Collections.Specialized;
using System.Xml;

using RalroTix.Http;
using RalroTix.Logging;

namespace RalroTix.InAppPurchase {
	/// <summary>
	/// One purchase from start to the purchase server's answer. Only a purchase the store was paid
	/// for (successfulShopTransaction) and whose receipt the purchase server accepted is VERIFIED.
	/// </summary>
	public class InAppPurchaseTransaction {
		private const string VERIFY = "verify";

		private readonly InAppPurchaseContext mContext;
		public MappedInAppProduct mMappedInAppProduct;
		public ShopTransaction successfulShopTransaction;
		private InAppPurchaseStatus mStatus = InAppPurchaseStatus.CREATED;
		private string mPurchaseFailedError = string.Empty;

		public InAppPurchaseTransaction(InAppPurchaseContext context, MappedInAppProduct mappedInAppProduct) {
			mContext = context;
			mMappedInAppProduct = mappedInAppProduct;
		}

		public string productIdentifier {
			get {
				if (successfulShopTransaction != null)
					return successfulShopTransaction.productId;
				var product = mMappedInAppProduct != null ? mMappedInAppProduct.getInAppProduct() : null;
				return product != null ? product.id : null;
			}
		}

		public InAppPurchaseStatus shopGetInAppPurchaseStatus() {
			return mStatus;
		}

		public string getPurchaseFailedError() {
			return mPurchaseFailedError;
		}

		/// <summary>
		/// The receipt the store gave for the payment, or null before it was paid.
		/// </summary>
		public Receipt getWebReceipt() {
			return successfulShopTransaction != null ? successfulShopTransaction.buildReceipt() : null;
		}

		internal void setStatus(InAppPurchaseStatus status, string error = null) {
			mStatus = status;
			if (error != null)
				mPurchaseFailedError = error;
		}

		#region Save system

		/// <summary>
		/// The paid purchase kept in the save system, or null when it holds none.
		/// </summary>
		public static InAppPurchaseTransaction getTransactionFromSaveSystem(InAppPurchaseContext context, string receiptXml, MappedInAppProductStorage pendingMappedInAppProductStorage) {
			if (string.IsNullOrEmpty(receiptXml))
				return null;
			try {
				var doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(receiptXml);
				var root = doc.DocumentElement;
				var shop = new ShopTransaction(root.GetAttribute("product"), root.GetAttribute("order"),
				                               childText(root, "data"), childText(root, "signature"));
				if (string.IsNullOrEmpty(shop.productId) || string.IsNullOrEmpty(shop.purchaseData))
					return null;
				var transaction = new InAppPurchaseTransaction(context, pendingMappedInAppProductStorage);
				transaction.successfulShopTransaction = shop;
				transaction.mStatus = InAppPurchaseStatus.PAID;
				return transaction;
			} catch (Exception e) {
				Log.xerror("IAP", "InAppPurchaseTransaction.getTransactionFromSaveSystem(): {0}", e);
				return null;
			}
		}

		/// <summary>
		/// Writes the paid purchase and its product into the save system's two fields.
		/// </summary>
		public void setTransactionForSaveSystem(ref string receiptXml, ref MappedInAppProductStorage pendingMappedInAppProductStorage) {
			var shop = successfulShopTransaction;
			if (shop == null) {
				receiptXml = string.Empty;
				pendingMappedInAppProductStorage = null;
				return;
			}
			var doc = new XmlDocument();
			var root = doc.CreateElement("transaction");
			root.SetAttribute("product", shop.productId ?? string.Empty);
			root.SetAttribute("order", shop.orderId ?? string.Empty);
			root.AppendChild(doc.CreateElement("data")).InnerText = shop.purchaseData ?? string.Empty;
			root.AppendChild(doc.CreateElement("signature")).InnerText = shop.signature ?? string.Empty;
			doc.AppendChild(root);
			receiptXml = doc.OuterXml;
			pendingMappedInAppProductStorage = mMappedInAppProduct != null ? new MappedInAppProductStorage(mMappedInAppProduct) : null;
		}

		private static string childText(XmlElement parent, string name) {
			var child = parent[name];
			return child != null ? child.InnerText : string.Empty;
		}

		#endregion

		#region Purchase server

		/// <summary>
		/// Asks the purchase server whether the store's receipt is genuine; blocks, so it runs on the
		/// shop thread. The answer &lt;verification status="OK"/&gt; verifies, any other status rejects,
		/// no answer leaves the purchase to be checked again later.
		/// </summary>
		internal void verifyWithPurchaseServer() {
			var receipt = getWebReceipt();
			if (receipt == null) {
				setStatus(InAppPurchaseStatus.FAILED, "no receipt");
				return;
			}
			var google = receipt as GoogleReceipt;
			var data = new NameValueCollection();
			data.Add("app", mContext.appId);
			data.Add("store", mContext.store.ToString());
			data.Add("domain", mContext.storeDomain);
			data.Add("player", mContext.playerId);
			data.Add("product", productIdentifier);
			data.Add("receipt", receipt.receipt);
			data.Add("signature", google != null ? google.signature : string.Empty);

			var request = HttpVerbs.makeRequest(HttpVerb.POST, mContext.makeUrl(VERIFY), data.urlEncode());
			request.addUrlEncodedHeader();
			request.maximumRetryCount = 1;
			request.send();

			if (request.response == null) {
				setStatus(InAppPurchaseStatus.SERVER_UNREACHABLE, "purchase server not reachable: " + request.exception);
				return;
			}
			string status = null;
			try {
				var doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(request.response.text);
				if (doc.DocumentElement != null && doc.DocumentElement.Name == "verification")
					status = doc.DocumentElement.GetAttribute("status");
			} catch (XmlException) {
			}
			if (status == "OK")
				setStatus(InAppPurchaseStatus.VERIFIED);
			else if (status != null)
				setStatus(InAppPurchaseStatus.REJECTED, "receipt rejected by the purchase server: " + status);
			else
				setStatus(InAppPurchaseStatus.SERVER_UNREACHABLE, "no answer from the purchase server");
		}

		#endregion

		public override string ToString() {
			return string.Format("<InAppPurchaseTransaction {0} {1}>", productIdentifier, mStatus);
		}
	}
}
