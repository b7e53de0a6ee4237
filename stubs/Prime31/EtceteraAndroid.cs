// Stand-in for the Prime31 Etcetera plug-in for Android (EtceteraAndroid, EtceteraAndroidManager): local notifications, alerts, prompts, progress and review dialogs.
using System;
using System.Collections.Generic;

/// <summary>
/// The prompt and alert events. A dialog is answered only when a test or the start calls
/// EtceteraAndroid.answerPrompt, cancelPrompt or answerAlert; there is no user on this machine.
/// </summary>
public static class EtceteraAndroidManager
{
	public static event Action<string> promptFinishedWithTextEvent;
	public static event Action promptCancelledEvent;
	public static event Action<string> alertButtonClickedEvent;
	public static event Action alertCancelledEvent;

	internal static void raisePromptFinishedWithText(string text) { if (promptFinishedWithTextEvent != null) promptFinishedWithTextEvent(text); }
	internal static void raisePromptCancelled() { if (promptCancelledEvent != null) promptCancelledEvent(); }
	internal static void raiseAlertButtonClicked(string button) { if (alertButtonClickedEvent != null) alertButtonClickedEvent(button); }
	internal static void raiseAlertCancelled() { if (alertCancelledEvent != null) alertCancelledEvent(); }
}

/// <summary>
/// Device services: notifications are held in a table (no device shows them), dialogs are held
/// until answered.
/// </summary>
public static class EtceteraAndroid
{
	public class Notification
	{
		public int id;
		public DateTime due;
		public string title;
		public string subtitle;
		public string tickerText;
		public string extraData;
	}

	private static readonly object sLock = new object();
	private static readonly SortedDictionary<int, Notification> sNotifications = new SortedDictionary<int, Notification>();
	private static bool sPromptOpen;
	private static string[] sAlertButtons;
	private static string sProgressDialog;

	/// <summary>
	/// Schedules a notification and returns its id: requestCode when it is not negative, else the
	/// lowest free id from 1.
	/// </summary>
	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
	{
		lock (sLock) {
			int id = requestCode;
			if (id < 0) {
				id = 1;
				while (sNotifications.ContainsKey(id))
					id++;
			}
			sNotifications[id] = new Notification {
				id = id, due = DateTime.UtcNow.AddSeconds(secondsFromNow),
				title = title, subtitle = subtitle, tickerText = tickerText, extraData = extraData
			};
			log("scheduleNotification " + id + " in " + secondsFromNow + "s: " + title);
			return id;
		}
	}

	public static void cancelNotification(int notificationId)
	{
		lock (sLock)
			sNotifications.Remove(notificationId);
		log("cancelNotification " + notificationId);
	}

	/// <summary>
	/// The notifications scheduled and not cancelled.
	/// </summary>
	public static List<Notification> scheduledNotifications()
	{
		lock (sLock)
			return new List<Notification>(sNotifications.Values);
	}

	public static void showAlertPrompt(string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton)
	{
		sPromptOpen = true;
		log("showAlertPrompt: " + title + " / " + message);
	}

	public static bool isPromptOpen()
	{
		return sPromptOpen;
	}

	/// <summary>
	/// Answers the open prompt with its positive button and the text entered.
	/// </summary>
	public static void answerPrompt(string text)
	{
		if (!sPromptOpen)
			return;
		sPromptOpen = false;
		EtceteraAndroidManager.raisePromptFinishedWithText(text);
	}

	/// <summary>
	/// Answers the open prompt with its negative button.
	/// </summary>
	public static void cancelPrompt()
	{
		if (!sPromptOpen)
			return;
		sPromptOpen = false;
		EtceteraAndroidManager.raisePromptCancelled();
	}

	/// <summary>
	/// Shows an alert with up to two buttons; it stays open until answerAlert.
	/// </summary>
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		sAlertButtons = string.IsNullOrEmpty(negativeButton) ? new[] { positiveButton } : new[] { positiveButton, negativeButton };
		log("showAlert: " + title + " / " + message + " [" + string.Join("|", sAlertButtons) + "]");
	}

	/// <summary>
	/// The buttons of the open alert, or null.
	/// </summary>
	public static string[] openAlertButtons()
	{
		return sAlertButtons;
	}

	/// <summary>
	/// Presses a button of the open alert; a text that is not one of its buttons does nothing.
	/// </summary>
	public static void answerAlert(string button)
	{
		if (sAlertButtons == null || Array.IndexOf(sAlertButtons, button) < 0)
			return;
		sAlertButtons = null;
		EtceteraAndroidManager.raiseAlertButtonClicked(button);
	}

	public static void showProgressDialog(string title, string message)
	{
		sProgressDialog = title + " " + message;
		log("showProgressDialog: " + sProgressDialog);
	}

	public static void hideProgressDialog()
	{
		sProgressDialog = null;
	}

	public static bool isProgressDialogShown()
	{
		return sProgressDialog != null;
	}

	/// <summary>
	/// Asks the user to rate the app; no store is here to open, so it is only logged.
	/// </summary>
	public static void askForReviewNow(string title, string message)
	{
		log("askForReviewNow: " + title + " / " + message);
	}

	private static void log(string text)
	{
		Console.WriteLine("[EtceteraAndroid stand-in] " + text);
	}
}
