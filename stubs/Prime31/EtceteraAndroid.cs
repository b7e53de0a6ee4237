// Stand-in for the Prime31 Etcetera plug-in for Android (EtceteraAndroid, EtceteraAndroidManager): local notifications, alerts, prompts, progress and review dialogs.
using System;
using System.Collections.Generic;

/// <summary>
/// The prompt and alert events. There is no user on this machine, so no dialog is ever answered.
/// </summary>
public static class EtceteraAndroidManager
{
	public static event Action<string> promptFinishedWithTextEvent;
	public static event Action promptCancelledEvent;
	public static event Action<string> alertButtonClickedEvent;
}

/// <summary>
/// Device services: notifications are given ids but no device shows them, dialogs are only logged.
/// </summary>
public static class EtceteraAndroid
{
	private static readonly object sLock = new object();
	private static readonly HashSet<int> sNotificationIds = new HashSet<int>();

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
				while (sNotificationIds.Contains(id))
					id++;
			}
			sNotificationIds.Add(id);
			log("scheduleNotification " + id + " in " + secondsFromNow + "s: " + title);
			return id;
		}
	}

	public static void cancelNotification(int notificationId)
	{
		lock (sLock)
			sNotificationIds.Remove(notificationId);
		log("cancelNotification " + notificationId);
	}

	public static void showAlertPrompt(string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton)
	{
		log("showAlertPrompt: " + title + " / " + message);
	}

	/// <summary>
	/// Shows an alert with up to two buttons.
	/// </summary>
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		var buttons = string.IsNullOrEmpty(negativeButton) ? new[] { positiveButton } : new[] { positiveButton, negativeButton };
		log("showAlert: " + title + " / " + message + " [" + string.Join("|", buttons) + "]");
	}

	public static void showProgressDialog(string title, string message)
	{
		log("showProgressDialog: " + title + " " + message);
	}

	public static void hideProgressDialog()
	{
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
