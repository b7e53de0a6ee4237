namespace RalroTix.Alert {
	/// <summary>
	/// Shows a native alert; the pressed button's text arrives through AlertManager.
	/// </summary>
	static public class AlertBinding {
		/// <summary>
		/// Android alerts hold at most two buttons: the first two are shown.
		/// </summary>
		static public void showAlertWithTitleMessageAndButtons(string title, string message, string[] buttons) {
			var positive = buttons.Length > 0 ? buttons[0] : "OK";
			var negative = buttons.Length > 1 ? buttons[1] : null;
			EtceteraAndroid.showAlert(title, message, positive, negative);
		}
	}
}
