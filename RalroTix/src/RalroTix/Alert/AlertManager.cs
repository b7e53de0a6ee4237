using System;

using RalroTix.Logging;

namespace RalroTix.Alert {
	/// <summary>
	/// This class wraps a platform's alert manager.
	/// </summary>
	static public class AlertManager {
		/// Fired with the text of the button that closed an alert.
		public static Event<string> alertButtonClickedEvent;

		static AlertManager() {
			try {
				EtceteraAndroidManager.alertButtonClickedEvent += onAlertButtonClicked;
			} catch (Exception e) {
				Log.xerror("ALERT", "AlertManager(): {0}", e);
			}
		}

		private static void onAlertButtonClicked(string button) {
			alertButtonClickedEvent.fire(button);
		}
	}
}
