// Stand-in for the ad-tracking SDK (MobileAppTracking by HasOffers, PlatformHasOffersBinding): measurements are accepted and logged, nothing is sent.
using System;

public static class PlatformHasOffersBinding
{
	public struct MATItem
	{
		public string name;
		public double unitPrice;
		public int quantity;
		public double revenue;
	}

	private static string sAdvertiserId;

	/// <summary>
	/// conversionKey is ignored here, though the real SDK needs it beside the advertiser id.
	/// </summary>
	public static void Init(string advertiserId, string conversionKey)
	{
		sAdvertiserId = advertiserId;
		log("Init(" + advertiserId + ")");
	}

	public static void SetSiteId(string siteId) { }

	public static void SetPackageName(string packageName) { }

	public static void SetDelegate(bool enable) { }

	public static void SetDebugMode(bool enable) { }

	public static void SetAllowDuplicates(bool allow) { }

	public static void MeasureSession()
	{
		record("session", null);
	}

	public static void MeasureActionWithEventItems(string action, MATItem[] items, int eventItemCount, string refId,
	                                               double revenue, string currency, int transactionState,
	                                               string receipt, string receiptSignature)
	{
		record(action, refId != null ? " ref=" + refId + " revenue=" + revenue + " " + currency : null);
	}

	private static void record(string action, string details)
	{
		if (sAdvertiserId == null) {
			log("measure " + action + " before Init: dropped");
			return;
		}
		log("measure " + action + details);
	}

	private static void log(string text)
	{
		Console.WriteLine("[MobileAppTracking stand-in] " + text);
	}
}
