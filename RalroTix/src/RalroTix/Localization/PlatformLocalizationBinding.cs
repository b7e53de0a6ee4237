using UnityEngine;

namespace RalroTix.Localization
{
/**
 * Class wrapping Android-specific localization functionality
 */
internal static class PlatformLocalizationBinding
{
    /**
     * Gets two letter ISO code for current language setting
     */
    internal static string getCurrentLanguage()
    {
        // Queries the JVM default locale through JNI on every call; nothing is cached, so a device
        // language change shows on the next call.
        AndroidJavaObject currLocale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
        return currLocale.Call<string>("getLanguage");
    }
}
}
