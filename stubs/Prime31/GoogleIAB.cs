// Stand-in for the Prime31 Google in-app billing plug-in (GoogleIAB, GoogleIABManager): a store that answers unpaid.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// A product of the store, as the inventory query answers it.
/// </summary>
public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string description;
	public string price;
	public long priceAmountMicros;
	public string priceCurrencyCode;

	public override string ToString()
	{
		return string.Format("<GoogleSkuInfo {0} '{1}' {2}>", productId, title, price);
	}
}

/// <summary>
/// A purchase the store has taken payment for; originalJson is what signature signs.
/// </summary>
public class GooglePurchase
{
	public string orderId;
	public string packageName;
	public string productId;
	public long purchaseTime;
	public int purchaseState;
	public string developerPayload;
	public string purchaseToken;
	public string originalJson;
	public string signature;

	public override string ToString()
	{
		return string.Format("<GooglePurchase {0} order={1} state={2}>", productId, orderId, purchaseState);
	}
}

/// <summary>
/// The events the store answers with. They are raised during the GoogleIAB call that causes them.
/// </summary>
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;

	internal static void raiseBillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void raiseBillingNotSupported(string error) { if (billingNotSupportedEvent != null) billingNotSupportedEvent(error); }
	internal static void raiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
	internal static void raiseQueryInventoryFailed(string error) { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error); }
	internal static void raisePurchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	internal static void raisePurchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
}

/// <summary>
/// The billing service. No payment is ever taken on this machine: a purchase answers unpaid unless a
/// test has called testPayNext for that product. With signature verification on, a paid purchase
/// must also carry a signature that the key given to init verifies.
/// </summary>
public static class GoogleIAB
{
	public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
	public const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;
	public const int BILLING_RESPONSE_RESULT_ERROR = 6;
	public const int IABHELPER_VERIFICATION_FAILED = -1003;

	private static readonly object sLock = new object();
	private static bool sBound;
	private static string sPublicKey;
	private static bool sAutoVerifySignatures;
	private static int sNextOrder = 1;
	private static readonly Dictionary<string, GooglePurchase> sOwned = new Dictionary<string, GooglePurchase>();
	private static readonly Dictionary<string, Func<string, string>> sPaidNext = new Dictionary<string, Func<string, string>>();

	public static void init(string publicKey)
	{
		lock (sLock) {
			sPublicKey = publicKey;
			sBound = true;
		}
		log("init");
		GoogleIABManager.raiseBillingSupported();
	}

	public static void setAutoVerifySignatures(bool shouldVerify)
	{
		sAutoVerifySignatures = shouldVerify;
	}

	public static void unbindService()
	{
		sBound = false;
		log("unbindService");
	}

	public static void queryInventory(string[] skus)
	{
		if (!sBound) {
			GoogleIABManager.raiseQueryInventoryFailed("billing service not bound");
			return;
		}
		var purchases = new List<GooglePurchase>();
		lock (sLock) {
			foreach (var sku in skus ?? new string[0]) {
				GooglePurchase owned;
				if (sku != null && sOwned.TryGetValue(sku, out owned))
					purchases.Add(owned);
			}
		}
		log("queryInventory: none of " + (skus == null ? 0 : skus.Length) + " products known");
		GoogleIABManager.raiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		if (!sBound) {
			GoogleIABManager.raisePurchaseFailed("billing service not bound", BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE);
			return;
		}
		Func<string, string> sign;
		lock (sLock) {
			if (sku == null || !sPaidNext.TryGetValue(sku, out sign))
				sign = null;
			else
				sPaidNext.Remove(sku);
		}
		if (sign == null) {
			log("purchaseProduct(" + sku + "): unpaid");
			GoogleIABManager.raisePurchaseFailed("unpaid: no payment was taken for " + sku, BILLING_RESPONSE_RESULT_ERROR);
			return;
		}

		var purchase = new GooglePurchase {
			orderId = "STANDIN." + (sNextOrder++),
			packageName = string.Empty,
			productId = sku,
			purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
			purchaseState = 0,
			developerPayload = developerPayload ?? string.Empty,
			purchaseToken = Guid.NewGuid().ToString("N"),
		};
		purchase.originalJson = string.Format(
			"{{\"orderId\":\"{0}\",\"packageName\":\"{1}\",\"productId\":\"{2}\",\"purchaseTime\":{3},\"purchaseState\":0,\"developerPayload\":\"{4}\",\"purchaseToken\":\"{5}\"}}",
			purchase.orderId, purchase.packageName, purchase.productId, purchase.purchaseTime,
			purchase.developerPayload.Replace("\\", "\\\\").Replace("\"", "\\\""), purchase.purchaseToken);
		purchase.signature = sign(purchase.originalJson) ?? string.Empty;

		if (sAutoVerifySignatures && !verify(purchase.originalJson, purchase.signature)) {
			log("purchaseProduct(" + sku + "): signature verification failed");
			GoogleIABManager.raisePurchaseFailed("signature verification failed for " + sku, IABHELPER_VERIFICATION_FAILED);
			return;
		}
		lock (sLock)
			sOwned[sku] = purchase;
		log("purchaseProduct(" + sku + "): paid by a test");
		GoogleIABManager.raisePurchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		if (sku == null)
			return;
		lock (sLock)
			sOwned.Remove(sku);
	}

	/// <summary>
	/// Test hook: the next purchase of sku is paid; sign receives the purchase data and returns its
	/// signature (base64), which must verify against the key given to init.
	/// </summary>
	public static void testPayNext(string sku, Func<string, string> sign)
	{
		lock (sLock)
			sPaidNext[sku] = sign;
	}

	/// <summary>
	/// Forgets owned purchases, test payments and the connection.
	/// </summary>
	public static void testReset()
	{
		lock (sLock) {
			sOwned.Clear();
			sPaidNext.Clear();
			sBound = false;
			sPublicKey = null;
			sAutoVerifySignatures = false;
		}
	}

	/// <summary>
	/// RSA (PKCS#1, SHA-1) check of the purchase data against the base64 public key given to init.
	/// </summary>
	private static bool verify(string signedData, string signature)
	{
		if (string.IsNullOrEmpty(sPublicKey) || string.IsNullOrEmpty(signature))
			return false;
		try {
			using (var rsa = RSA.Create()) {
				rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(sPublicKey), out _);
				return rsa.VerifyData(Encoding.UTF8.GetBytes(signedData), Convert.FromBase64String(signature),
				                      HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
			}
		} catch (Exception) {
			return false;
		}
	}

	private static void log(string text)
	{
		Console.WriteLine("[GoogleIAB stand-in] " + text);
	}
}
