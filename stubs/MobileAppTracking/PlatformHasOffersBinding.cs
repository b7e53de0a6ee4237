// Stand-in for the ad-tracking SDK (MobileAppTracking by HasOffers, PlatformHasOffersBinding): measurements are accepted and logged, nothing is sent.
using System;
using System.Collections.Generic;

public static class PlatformHasOffersBinding
{
	public struct MATItem
	{
		public string name;
		public double unitPrice;
		public int quantity;
		public double revenue;
	}

	/// <summary>
	/// One accepted measurement: "session" or the action's name, with its items and revenue.
	/// </summary>
	public class Measurement
	{
		public string action;
		public MATItem[] items;
		public string refId;
		public double revenue;
		public string currency;
		public int transactionState;
		public string receipt;
		public string signature;
	}

	private static readonly object sLock = new object();
	private static readonly List<Measurement> sMeasurements = new List<Measurement>();
	private static string sAdvertiserId;
	private static string sSiteId;
	private static string sPackageName;
	private static bool sDebugMode;
	private static bool sAllowDuplicates;
	private static bool sDelegate;

	public static void Init(string advertiserId, string conversionKey)
	{
		sAdvertiserId = advertiserId;
		log("Init(" + advertiserId + ")");
	}

	public static void SetSiteId(string siteId) { sSiteId = siteId; }

	public static void SetPackageName(string packageName) { sPackageName = packageName; }

	public static void SetDelegate(bool enable) { sDelegate = enable; }

	public static void SetDebugMode(bool enable) { sDebugMode = enable; }

	public static void SetAllowDuplicates(bool allow) { sAllowDuplicates = allow; }

	public static void MeasureSession()
	{
		record(new Measurement { action = "session" });
	}

	public static void MeasureActionWithEventItems(string action, MATItem[] items, int eventItemCount, string refId,
	                                               double revenue, string currency, int transactionState,
	                                               string receipt, string receiptSignature)
	{
		var copy = new MATItem[Math.Max(0, Math.Min(eventItemCount, items == null ? 0 : items.Length))];
		if (copy.Length > 0)
			Array.Copy(items, copy, copy.Length);
		record(new Measurement {
			action = action, items = copy, refId = refId, revenue = revenue, currency = currency,
			transactionState = transactionState, receipt = receipt, signature = receiptSignature
		});
	}

	/// <summary>
	/// The measurements accepted in this process, oldest first.
	/// </summary>
	public static List<Measurement> measurements()
	{
		lock (sLock)
			return new List<Measurement>(sMeasurements);
	}

	private static void record(Measurement m)
	{
		if (sAdvertiserId == null) {
			log("measure " + m.action + " before Init: dropped");
			return;
		}
		lock (sLock)
			sMeasurements.Add(m);
		log("measure " + m.action + (m.refId != null ? " ref=" + m.refId + " revenue=" + m.revenue + " " + m.currency : string.Empty));
	}

	private static void log(string text)
	{
		Console.WriteLine("[MobileAppTracking stand-in] " + text);
	}
}
