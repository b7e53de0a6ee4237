/*
 * Base for states that ask the user through an alert. With Globals.showAlert off, the first button
 * is taken at once, so buttons needs at least one entry.
 */
using PureMVC.Interfaces;
using RalroTix.Alert;

using AOT.Account;

using com.alvoria.anno;

namespace AOT.Commands
{
	public abstract class BaseAlertState
	{
		protected abstract void clickedAlertButton(string buttonText);

		protected void showAlert(string title, string message, params string[] buttons)
		{
			if (Globals.showAlert) {
				AlertManager.alertButtonClickedEvent += clickedAlertButton;
				AlertBinding.showAlertWithTitleMessageAndButtons (title, message, buttons);
			} else {
				clickedAlertButton(buttons[0]);
			}
		}

		public void exit() {
			// Unsubscribes only under the same flag that guarded the subscription in showAlert.
			if (Globals.showAlert) {
				AlertManager.alertButtonClickedEvent -= clickedAlertButton;
			}
		}
	}
}
