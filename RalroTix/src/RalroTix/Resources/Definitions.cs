/*
 * Holds the game's startup settings as one lazily created instance. The first read of instance
 * loads the Unity text resource named by DEFINITIONS_FILE, then decrypts and XML-deserializes it
 * through load. Native platform values that have characters then override individual fields, and
 * the asset server URL gets a trailing separator. Field initializers and the constructor supply
 * the values for any element the XML omits. A missing resource or a failed parse is logged, pauses
 * the editor, requests an application quit and yields null. ToString and getClientOnlyDefinitions
 * render the settings as newline-separated text.
 */
#region 

using System;
using System.IO;
using System.Linq;
using RalroTix.Achievements;
using RalroTix.Device;
using RalroTix.Logging;
using RalroTix.Resources; 
using UnityEngine;
using System.Xml.Serialization;

#endregion

namespace RalroTix.Resources
{
    //---------------------------------------------------------
    // DEFINITIONS
    //---------------------------------------------------------

    [XmlRoot("definitions")]
    public class Definitions
    {
        //definitions resource file name
        public const string DEFINITIONS_FILE            = "definitions";
        /// <summary>
        /// Public default values. Inside this class only DEFINITIONS_FILE and the achievement
        /// provider default are read, while each field below carries its own literal initializer.
        /// </summary>
        public const string DEFAULT_ANNO_SERVER         = "http://dev-server.example:8088/";
        public const string DEFAULT_ANNO_STATIC_URL     = "http://dev-server.example/AO1404";
        public const string DEFAULT_ANNO_AUTH_URL       = "http://dev-server.example:9090/mas";
        public const string DEFAULT_CHAT_SERVER_URL     = "http://chat.example:7070";
        public const string DEFAULT_PURCHASE_SERVER_URL = "http://dev-server.example:8060/purchase-web-impl-tso/purchase/";
        public const string DEFAULT_ANNO_AUTH_USER      = "101";
        public const string DEFAULT_ANNO_AUTH_TOKEN     = "YOUR_AUTH_TOKEN";
        public const string DEFAULT_ANNO_USER_LANGUAGE  = "EN";
        public const string DEFAULT_ANNO_USER_LOCALE    = "UK";
        public const string DEFAULT_ANNO_APP_ID         = "YOUR_APP_ID";
        public const string DEFAULT_ANNO_HASOFFERS_ADVERTISER_ID = "YOUR_ADVERTISER_ID";
        public const string DEFAULT_ANNO_HASOFFERS_CONVERSION_KEY = "YOUR_CONVERSION_KEY";
        public const string DEFAULT_ANNO_HASOFFERS_SITE_ID = "YOUR_SITE_ID";
        public const string DEFAULT_ANNO_HASOFFERS_PACKAGENAME = "";
        public const string DEFAULT_FLURRY_APP_ID       = "YOUR_FLURRY_APP_ID";
        public const string DEFAULT_IAP_LICENSE_KEY     = "public key";
        public const string DEFAULT_REVISION            = "1";
        public const string DEFAULT_IGNORE_MAINTENANCE  = "false";
        public const string DEFAULT_LEADERBOARD_ID      = "com.example.game.leaderboard.citizen";
        public const string DEFAULT_VALLARA_PUSH_URL        = "https://game-config.example";
        public const string DEFAULT_PRODUCT_ID          = "YOUR_PRODUCT_ID";
        public const string DEFAULT_GOOGLE_APP_ID       = "YOUR_GOOGLE_APP_ID";

        /// <summary>
        /// Declared static readonly rather than const because an enum's ToString result is not a
        /// compile-time constant; it yields the member name MOCK_PROVIDER.
        /// </summary>
        public static readonly String DEFAULT_ANNO_ACHIEVEMENT_PLATFORM_PROVIDER = AchievementPlatformProviderType.MOCK_PROVIDER.ToString(); 

        //singleton
        private static Definitions sInstance;
        public static Definitions instance
        {
            // If create returns null, sInstance stays null, so the next read of instance runs the
            // whole load, decrypt and override sequence again.
            get { return sInstance ?? (sInstance = create()); }
        }

        public Definitions()
        {
            // achievementPlatformProvider has no initializer, so every new instance starts with
            // the mock provider name until XML or native config replaces it.
            achievementPlatformProvider = DEFAULT_ANNO_ACHIEVEMENT_PLATFORM_PROVIDER; 
        }

        //creates singleton
        private static Definitions create()
        {
            // Any exception raised while loading ends here, including a FormatException from
            // bool.Parse during the native overrides. It is logged, play is paused in the editor,
            // a quit is requested, and null is returned so instance stays unset.
            try
            {
                return tryCreate();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                Debug.Break();

                Application.Quit();

                return null;
            }
        }

        private static Definitions tryCreate()
        {
            // Resources.Load takes the name without an extension. The as cast leaves asset null
            // when nothing is found or the asset is not a TextAsset, and an empty file is rejected
            // the same way.
            TextAsset asset = UnityEngine.Resources.Load(DEFINITIONS_FILE) as TextAsset;
            if (asset == null || asset.bytes == null || asset.bytes.Length < 1)
            {
                Debug.LogError("Couldn't load file definitions");
                Debug.Break();

                // Application.Quit does not stop execution here, so null still flows back through
                // create to instance.
                Application.Quit();
                return null;
            }

            Definitions defs = load(asset.bytes);

            // load turns any decrypt or deserialize exception into null, which lands in this
            // branch; defs is still returned as null after the quit request.
            if (defs == null)
            {
                Debug.LogError("Couldn't parse file definitions");
                Debug.Break();

                Application.Quit();
            }
            else
            {
                // The text asset is released only after a successful parse, once its bytes have
                // been turned into this object.
                UnityEngine.Resources.UnloadAsset(asset);

                // Order matters: native overrides run before fixAssetServerUrl, so a URL supplied
                // by the native side also gets its trailing separator.
                defs.getNativeConfigValues();
                defs.fixAssetServerUrl();
            }

            return defs;
        }

        //Appends "/" if missing
        private void fixAssetServerUrl()
        {
            // Either slash counts as a terminator. For example, "a/b" becomes "a/b/", while "a/b/"
            // and "a\b\" stay as they are, and a value for which isNullOrEmpty is true is left
            // untouched.
            if (!assetServerUrl.isNullOrEmpty() && !(assetServerUrl.EndsWith("/") || assetServerUrl.EndsWith("\\")))
                assetServerUrl += "/";
        }

        //Overwrites properties with native config values
        public void getNativeConfigValues()
        {
            // Each call passes the field's current value (from the XML or its initializer) as the
            // fallback and writes the result back into the same field. A field therefore changes
            // only when the native side supplies a value for which hasChars is true.
            getNativeConfigValue("asset_server_url", assetServerUrl, out assetServerUrl);
            getNativeConfigValue("aot_version", currentVersion, out currentVersion);
            getNativeConfigValue("log_server", logServer, out logServer);
            string logLevelName;
            // The fallback is null, so without a native log_level no case matches and logLevel
            // keeps its XML or default value. Names must match exactly, so "warn" in lowercase is
            // ignored too.
            getNativeConfigValue("log_level", null, out logLevelName);
            switch (logLevelName)
            {
                case "FATAL": logLevel = LogLevel.FATAL; break;
                case "ERROR": logLevel = LogLevel.ERROR; break;
                case "WARN": logLevel = LogLevel.WARN; break;
                case "INFO": logLevel = LogLevel.INFO; break;
                case "DEBUG": logLevel = LogLevel.DEBUG; break;
                case "TRACE": logLevel = LogLevel.TRACE; break;
            }
            getNativeConfigValue("anno_server", annoServer, out annoServer);
            getNativeConfigValue("anno_static_url", annoStaticUrl, out annoStaticUrl);
            getNativeConfigValue("anno_auth_url", annoAuthUrl, out annoAuthUrl);
            getNativeConfigValue("chat_server_url", chatServerUrl, out chatServerUrl);
            getNativeConfigValue("purchase_server_url", purchaseServerUrl, out purchaseServerUrl);

            string authMethod;
            // As with log_level, a missing or unlisted name leaves annoAuthMethod at its XML value
            // or the USE_MOBILE_AUTH default.
            getNativeConfigValue("anno_auth_method", null, out authMethod);
            switch (authMethod)
            {
                case "USE_AUTH_USER": annoAuthMethod = AuthenticationMethod.USE_AUTH_USER; break;
                case "USE_LOCAL_IP": annoAuthMethod = AuthenticationMethod.USE_LOCAL_IP; break;
                case "USE_ACCOUNT": annoAuthMethod = AuthenticationMethod.USE_ACCOUNT; break;
                case "USE_MOBILE_AUTH": annoAuthMethod = AuthenticationMethod.USE_MOBILE_AUTH; break;
            }
            getNativeConfigValue("anno_auth_user", annoAuthUser, out annoAuthUser);
            getNativeConfigValue("anno_auth_token", annoAuthToken, out annoAuthToken);
            getNativeConfigValue("anno_user_language", annoUserLanguage, out annoUserLanguage);
            getNativeConfigValue("anno_user_locale", annoUserLocale, out annoUserLocale);
            getNativeConfigValue("aot_app_id", appId, out appId);
            getNativeConfigValue("anno_hasoffers_advertiser_id", advertiserId, out advertiserId);
            getNativeConfigValue("anno_hasoffers_conversion_key", conversionKey, out conversionKey);
            getNativeConfigValue("anno_hasoffers_site_id", siteId, out siteId);
            getNativeConfigValue("anno_hasoffers_packageName", packageName, out packageName);
            String hasDebug = String.Empty;
            // Whichever string wins is passed to bool.Parse. It accepts true or false in any
            // letter case, with surrounding whitespace, and throws FormatException on anything
            // else. Such an exception skips every override below and is caught in create.
            getNativeConfigValue("anno_hasoffers_debug", MATdebug.toString(), out hasDebug);

            MATdebug = bool.Parse(hasDebug);
            getNativeConfigValue("flurry_app_id", flurryAppId, out flurryAppId);
            getNativeConfigValue("iap_license_key", iapLicenseKey, out iapLicenseKey);
            getNativeConfigValue("achievement_platform_provider", achievementPlatformProvider, out achievementPlatformProvider);
            getNativeConfigValue("revision", revision, out revision);
            // The native key here is spelled leaderboardId, while the XML element for the same
            // field is leaderboard_id.
            getNativeConfigValue("leaderboardId", leaderboardId, out leaderboardId);
            getNativeConfigValue("ignore_maintenance", ignoreMaintenance, out ignoreMaintenance);
            getNativeConfigValue("push_url", pushUrl, out pushUrl);
            getNativeConfigValue("vallara_id", productId, out productId);
            getNativeConfigValue("google_app_id", googleAppId, out googleAppId);
            getNativeConfigValue("store_url", storeUrl, out storeUrl);
        }

        //Gets native configuration with a given key
        //If key is not found, use the provided default
        private static void getNativeConfigValue(string key, string _default, out string result)
        {
            // Whenever hasChars is false for the native value, _default is used instead. result is
            // assigned on every path, as an out parameter requires.
            string nativeValue = PropertyBinding.getNativeConfigValue(key);
            result = nativeValue.hasChars() ? nativeValue : _default;
        }

        /// <summary>
        /// Each XmlElement name is the tag read inside the definitions root. An element absent from
        /// the file leaves the field at its initializer.
        /// </summary>
        [XmlElement("asset_server_url")]
        public string assetServerUrl = "Not Set";

        [XmlElement("aot_version")]
        public string currentVersion = "Not Set";

        [XmlElement("log_server")]
        public string logServer = "log1.example";

        /// <summary>
        /// logLevel and annoAuthMethod are enums, so their native overrides go through the explicit
        /// name switches in getNativeConfigValues rather than a plain string copy.
        /// </summary>
        [XmlElement("log_level")]
        public LogLevel logLevel = LogLevel.WARN;

        [XmlElement("asset_bundle_catalog")]
        public string catalogName = "CATALOG";

        [XmlElement("startup_bundle_catalog")]
        public string startupBundlesName = "STARTUP";

        [XmlElement("anno_server")]
        public string annoServer = "http://dev-server.example:8088/";

        [XmlElement("anno_static_url")]
        public string annoStaticUrl = "http://dev-server.example/AO1404";

        [XmlElement("anno_auth_url")]
        public string annoAuthUrl = "http://dev-server.example:9090/mas";

        [XmlElement("chat_server_url")]
        public string chatServerUrl = "http://chat.example:7070";

        [XmlElement("avatar_image_url")]
        public string avatarImageUrl = string.Empty;

        [XmlElement("purchase_server_url")]
        public string purchaseServerUrl = "http://dev-server.example:8060/purchase-web-impl-tso/purchase/";

        [XmlElement("anno_auth_method")]
        public AuthenticationMethod annoAuthMethod = AuthenticationMethod.USE_MOBILE_AUTH;

        [XmlElement("anno_auth_user")]
        public string annoAuthUser = "101";

        [XmlElement("anno_auth_token")]
        public string annoAuthToken = "YOUR_AUTH_TOKEN";

        [XmlElement("anno_user_language")]
        public string annoUserLanguage = "EN";

        [XmlElement("anno_user_locale")]
        public string annoUserLocale = "UK";

        [XmlElement("aot_app_id")]
        public string appId = "YOUR_APP_ID";

        [XmlElement("anno_hasoffers_advertiser_id")]
        public string advertiserId = "YOUR_ADVERTISER_ID";

        [XmlElement("anno_hasoffers_conversion_key")]
        public string conversionKey = "YOUR_CONVERSION_KEY";

        [XmlElement("anno_hasoffers_site_id")]
        public string siteId = "YOUR_SITE_ID";

        [XmlElement("anno_hasoffers_packageName")]
        public string packageName = string.Empty;

        /// <summary>
        /// Read as a bool from the XML but overridden from a native string through bool.Parse.
        /// </summary>
        [XmlElement("anno_hasoffers_debug")]
        public bool MATdebug = false; 

        [XmlElement("flurry_app_id")]
        public string flurryAppId = "YOUR_FLURRY_APP_ID";

        [XmlElement("iap_license_key")]
        public string iapLicenseKey = "public key";

        /// <summary>
        /// No initializer; the constructor fills in the mock provider name.
        /// </summary>
        [XmlElement("achievement_platform_provider")]
        public string achievementPlatformProvider;

        [XmlElement("revision")]
        public string revision = "1";

        /// <summary>
        /// No initializer, so this stays null unless the XML or the native leaderboardId value
        /// supplies one.
        /// </summary>
        [XmlElement("leaderboard_id")]
        public string leaderboardId;

        /// <summary>
        /// Kept as text rather than a bool, with "false" as its default string.
        /// </summary>
        [XmlElement("ignore_maintenance")]
        public string ignoreMaintenance = "false";

        [XmlElement("push_url")]
        public string pushUrl = "https://game-config.example";

        [XmlElement("vallara_id")]
        public string productId = "YOUR_PRODUCT_ID";

        [XmlElement("google_app_id")]
        public string googleAppId = "YOUR_GOOGLE_APP_ID";

        [XmlElement("store_url")]
        public string storeUrl = string.Empty;

        /// <summary>
        /// Load and decrypt definitions from byte array
        /// </summary>
        public static Definitions load(byte[] bytes)
        {
            try
            {
                // The resource bytes must decrypt to the XML text that readXml parses, and an
                // exception from either step is caught below.
                byte[] decrypted = AES.decryptBytes(bytes);

                MemoryStream mem = new MemoryStream(decrypted);

                return XmlReader.readXml<Definitions>(mem);
            }
            catch (Exception ex)
            {
                // Every decrypt or parse error is logged and becomes null.
                Debug.LogException(ex);
                return null;
            }
        }

        //print settings
        public override string ToString()
        {
            // The auth token and IAP license key appear in this output. Language and locale are
            // joined with a hyphen, so "EN" and "UK" give "EN-UK".
            return string.Format("AssetServerURL: {0}\nCurrentVersion: {1}\nLogServer: {2}\nLogLevel: {3}\nCatalogName: {4}\nStartupBundles: {5}\n" +
                                       "AnnoServer: {6}\nAnnoStaticUrl: {7}\nAnnoAuthUrl: {8}\nChatServerUrl: {9}\nPurchaseServerUrl: {10}\n" +
                                       "AnnoAuthUser: {11}\nAnnoAuthToken: {12}\nAnnoAuthMethod: {13}\n" +
                                       "AnnoUserLanguageAndLocale: {14}\nAnnoAppId: {15}\nAnnoHasoffersAdvertisementId: {16}\nAnnoHasoffersConversionKey: {17}\nAnnoHasoffersSiteId: {18}\n" +
                                       "FlurryAppId: {19}\nIAPLicenseKey: {20}\nAchievementPlatformProvider: {21}\n" +
                                       "LeaderboardId: {22}\nGoogleAppId: {23}\nStoreUrl: {24}\nIgnoreMaintenance: {25}\n",
                                       assetServerUrl, currentVersion, logServer, logLevel, catalogName, startupBundlesName, annoServer, annoStaticUrl, annoAuthUrl, chatServerUrl, purchaseServerUrl, annoAuthUser, annoAuthToken, annoAuthMethod,
                                       annoUserLanguage + "-" + annoUserLocale, appId, advertiserId, conversionKey, siteId, flurryAppId, iapLicenseKey, achievementPlatformProvider, leaderboardId, googleAppId, storeUrl, ignoreMaintenance);
        }

        public string getClientOnlyDefinitions()
        {
            // Same layout as ToString without logServer, logLevel, annoServer, annoStaticUrl,
            // chatServerUrl, purchaseServerUrl, annoAuthUser and annoAuthToken, with placeholders
            // renumbered 0 to 17.
            return string.Format("AssetServerURL: {0}\nCurrentVersion: {1}\nCatalogName: {2}\nStartupBundles: {3}\nAnnoAuthUrl: {4}\nAnnoAuthMethod: {5}\n" +
                                       "AnnoUserLanguageAndLocale: {6}\nAnnoAppId: {7}\nAnnoHasoffersAdvertisementId: {8}\nAnnoHasoffersConversionKey: {9}\nAnnoHasoffersSiteId: {10}\n" +
                                       "FlurryAppId: {11}\nIAPLicenseKey: {12}\nAchievementPlatformProvider: {13}\n" +
                                       "LeaderboardId: {14}\nGoogleAppId: {15}\nStoreUrl: {16}\nIgnoreMaintenance: {17}\n",
                                       assetServerUrl, currentVersion, catalogName, startupBundlesName,
                                       annoAuthUrl, annoAuthMethod, annoUserLanguage + "-" + annoUserLocale, appId, advertiserId, conversionKey, siteId, flurryAppId, iapLicenseKey, achievementPlatformProvider, leaderboardId, googleAppId, storeUrl, ignoreMaintenance);
        }
    }
}
