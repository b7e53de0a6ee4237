namespace RalroTix.LocalNotification
{
using UnityEngine;

/// <summary>
/// Android binding for local notifications; it remembers scheduled ids in PlayerPrefs so they can
/// all be cancelled together.
/// </summary>
internal static class PlatformLocalNotificationBinding
{
    private const string ACTIVE_NOTIFICATIONS = "ACTIVE_NOTIFICATIONS";

    /**
     * Specify text of the notification and amount of
     * time in seconds to wait before triggering.
     */
    internal static void scheduleLocalNotification(int secondsFromNow, string text, string action, int badgeCount, string sound, string launchImage)
    {
        // Only secondsFromNow and text are passed on; action, badgeCount, sound and launchImage
        // are not used here.
        int notificationId = EtceteraAndroid.scheduleNotification(secondsFromNow, text, string.Empty, string.Empty, string.Empty, -1);

        // write to player prefs so we can cancel all notifications later
        var activeNotifications = PlayerPrefs.GetString(ACTIVE_NOTIFICATIONS, string.Empty);
        // Each id is appended after a ',' separator, because cancelAllLocalNotifications splits the
        // stored string on ',' to read the ids back.
        activeNotifications += "," + E.toString(notificationId);
        PlayerPrefs.SetString(ACTIVE_NOTIFICATIONS, activeNotifications);
    }

    /**
     * Cancels notifications for messages displayed from Unity scripts
     */
    internal static void cancelAllLocalNotifications()
    {
        // With no stored key, GetString returns an empty string and the loop cancels nothing.
        var activeNotifications = PlayerPrefs.GetString(ACTIVE_NOTIFICATIONS);

        // we need to unpack our potential string of id. Text before the first ',' holds older
        // entries of one character each; every later part is one whole id
        var parts = activeNotifications.Split(',');
        foreach (char c in parts[0])
            EtceteraAndroid.cancelNotification(int.Parse(E.toString(c)));
        for (int i = 1; i < parts.Length; i++)
            EtceteraAndroid.cancelNotification(int.Parse(parts[i]));

        // Clearing the list after cancelling stops a later call from cancelling the same ids
        // again.
        PlayerPrefs.SetString(ACTIVE_NOTIFICATIONS, string.Empty);
    }
}
}
