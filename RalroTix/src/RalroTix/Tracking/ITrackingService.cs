/*
 * Read-only snapshot of session, currency, store, purchase, sharing, audio and bundle-download
 * values, handed to ITrackEvent.collect so events can read their fields.
 */
using System;
using RalroTix.Tracking;

namespace RalroTix.Tracking
{
	public interface ITrackingService
	{
		/// <summary>
		/// The store and download states use enum types nested in TrackingTypes.
		/// </summary>
		TrackingTypes.StorePrePath storePrepath {get;}
		TrackingTypes.StoreOutcome primaryStoreOutcome {get;}
		TrackingTypes.DownloadOutcome bundleOutcome { get; }
		DateTime sessionStartTime {get;}
		LeaderboardData leaderboardData { get; }
		
		int playerLevel {get;}
		int sessionNumber {get;}
		/// <summary>
		/// Currency amounts are doubles, while iapPrice and the total spending are floats.
		/// </summary>
		double coins { get;}
		double hardCurrency { get;}
		double globalPlayTime { get;}
		double sessionDuration { get;}
		string objectiveId { get; }
		bool musicEnabledEntry { get; }
		bool musicEnabledExit { get; }
		bool soundEnabledEntry { get; }
		bool soundEnabledExit { get; }
		double primaryStoreVisitTime { get; }
		int primaryStoreEntryNumber { get; }
		bool shopScreenViewDragged { get; }
		string selectedShopCategory { get; }
		int secondaryStoreEntryNumber { get; }
		int secondaryStoreOrderNumber { get; }
		int secondaryStoreItemId { get; }
		int secondaryStoreQuantity { get; }
		double secondaryStoreVisitTime { get; }
		/// <summary>
		/// Counters such as rateDisplayNumber are ints; sharingRegularity is a double.
		/// </summary>
		int rateDisplayNumber { get; }
		int viralitySharingCount { get; }
		double sharingRegularity { get; }
		string gameError { get; }
		int inAppPurchaseNumber { get; }
		int iapItemId { get; }
		float iapPrice { get; }
		string iapCurrency { get; }
		double iapDuration { get; }
		string transactionId { get; }
		float totalMoneySpentInAppPurchase { get; }
		double tutorialStepReached { get; }
		string gameLanguage { get; }
		/// <summary>
		/// Download size is an int and download duration is a double.
		/// </summary>
		int bundleDownloadSize { get; }
		double bundleDownloadDuration { get; }
		string packsDisplayed { get; }
	}
}
