namespace RalroTix.Localization
{
/**
 * Class providing platform-agnostic access to bound platform-specific localization functionality
 */
public static class LocalizationBinding
{
    /**
     * Gets two letter ISO code for current language setting
     */
    public static string getCurrentLanguage()
    { return PlatformLocalizationBinding.getCurrentLanguage(); }
}
}
