namespace RalroTix.Activity {
	/// <summary>
	/// Shows and hides the platform's busy indicator (a progress dialog on Android).
	/// </summary>
	static public class ActivityBinding {
		static public void showBezelActivityViewWithLabel(string label) {
			EtceteraAndroid.showProgressDialog(label, string.Empty);
		}

		static public void showActivityView() {
			EtceteraAndroid.showProgressDialog(string.Empty, string.Empty);
		}

		static public void hideActivityView() {
			EtceteraAndroid.hideProgressDialog();
		}
	}
}
