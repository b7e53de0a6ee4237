/*
 * Public entry points for local notifications; each call forwards its arguments unchanged to
 * PlatformLocalNotificationBinding, which does the scheduling and cancelling.
 */
namespace RalroTix.LocalNotification
{
/**
 * Binds platform-specific local notification code
 */
public static class LocalNotificationBinding
{
    public static void scheduleLocalNotification(int secondsFromNow, string text, string action, int badgeCount, string sound, string launchImage)
    { PlatformLocalNotificationBinding.scheduleLocalNotification(secondsFromNow, text, action, badgeCount, sound, launchImage); }

    public static void cancelAllLocalNotifications()
    { PlatformLocalNotificationBinding.cancelAllLocalNotifications(); }
}
}
