namespace RalroTix.Resources
{
/**
 * Class providing platform-agnostic access to the configuration the native app was built with
 * (on Android the meta-data of the application's manifest).
 */
public static class PropertyBinding
{
    /**
     * The value configured under key, or null if there is none.
     */
    public static string getNativeConfigValue(string key)
    { return PlatformPropertyBinding.getNativeConfigValue(key); }
}
}
