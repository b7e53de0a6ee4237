using UnityEngine;

namespace RalroTix.Resources
{
/**
 * Class wrapping Android-specific access to the application's manifest meta-data
 */
internal static class PlatformPropertyBinding
{
    /**
     * Reads the meta-data entry key of the application; null when it is missing, and on other
     * platforms, which have no such configuration.
     */
    internal static string getNativeConfigValue(string key)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return null;
        }
        using (var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
        using (var packageManager = activity.Call<AndroidJavaObject>("getPackageManager"))
        {
            string packageName = activity.Call<string>("getPackageName");
            const int GET_META_DATA = 0x80;
            using (var info = packageManager.Call<AndroidJavaObject>("getApplicationInfo", packageName, GET_META_DATA))
            using (var metaData = info.Get<AndroidJavaObject>("metaData"))
            {
                if (metaData == null)
                {
                    return null;
                }
                return metaData.Call<string>("getString", key);
            }
        }
    }
}
}
