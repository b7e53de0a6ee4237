using System;
using System.Collections.Generic;

using RalroTix.InAppPurchase;

namespace AOT.SaveSystem
{
	/// <summary>
	/// Data that belongs to this device only; it never goes to the cloud savegame.
	/// </summary>
	[Serializable]
	public class DeviceData
	{
		/// <summary>
		/// Auto-login state per platform type (its number as text): 0 asks, 1 signs in, 2 skips.
		/// </summary>
		public Dictionary<string, int> platformCloudServicesAutoLogin = new Dictionary<string, int>();
		/// <summary>
		/// Achievements gained while no platform was signed in, posted on the next sign-in.
		/// </summary>
		public List<string> achievementCache = new List<string>();
		/// <summary>
		/// Scheduled local push notifications, each one base64 serialized.
		/// </summary>
		public List<string> localPushNotifications = new List<string>();
		/// <summary>
		/// The receipt and product of a purchase the purchase server has not confirmed yet.
		/// </summary>
		public string receiptXml = string.Empty;
		public MappedInAppProductStorage pendingMappedInAppProductStorage;
	}
}
