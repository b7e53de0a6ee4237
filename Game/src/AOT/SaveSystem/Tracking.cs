using System;

namespace AOT.SaveSystem
{
	/// <summary>
	/// Counters the tracking events number themselves with; they survive restarts.
	/// </summary>
	[Serializable]
	public class Tracking
	{
		public int sessions;
		public int globalPlayTime;
		public int rateCount;
		public int primaryStoreEntries;
		public int secondaryStoreEntries;
		public int secondaryStoreOrders;
		public int inAppPurchases;
		public float moneySpent;
		public int tutorialStepsTaken;
		public string viralitySharingRegularity = string.Empty;
		public int viralityShares;
	}
}
