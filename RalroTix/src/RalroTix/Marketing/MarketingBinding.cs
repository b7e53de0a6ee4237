using System;

using RalroTix.Logging;

namespace RalroTix.Marketing {
	/// <summary>
	/// Starts the marketing analytics session (Flurry); the session ends when the application
	/// goes to the background or quits.
	/// </summary>
	static public class MarketingBinding {
		/// <summary>
		/// A failure of the analytics library is logged, never thrown; a second call while the
		/// session runs continues it.
		/// </summary>
		static public void init(string appId) {
			try {
				Log.xwarn("MARKETING", "MarketingBinding.init({0})", appId);
				FlurryAndroid.onStartSession(appId);
			} catch (Exception e) {
				Log.xerror("MARKETING", "MarketingBinding.init(): {0}", e);
			}
		}
	}
}
