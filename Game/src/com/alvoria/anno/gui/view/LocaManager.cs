using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

using com.alvoria.anno.gameobjects;

using UnityEngine;

namespace com.alvoria.anno.gui.view
{
    /// <summary>
    /// The texts of the interface in the player's language. Texts sit in sections named by a
    /// three-letter code ("LAB" labels, "LBU" buttons, "ITE" item effects ...) and are looked up by
    /// section and id. A language's texts are the resource "loca/&lt;language&gt;":
    /// &lt;loca&gt;&lt;section name="LAB"&gt;&lt;text id="Loading"&gt;Loading ...&lt;/text&gt;&lt;/section&gt;&lt;/loca&gt;.
    /// "%1", "%2" ... in a text are replaced by the first, second ... parameter.
    /// </summary>
    public class LocaManager
    {
        public const string FALLBACK_LANGUAGE = "en";
        private const string LOCA_RESOURCE_FOLDER = "loca/";

        private static LocaManager sInstance;

        private readonly Dictionary<string, string> mTexts = new Dictionary<string, string>(StringComparer.Ordinal);
        /// <summary>
        /// Labels the start screens show before a language is loaded, by id, for any section.
        /// </summary>
        private readonly Dictionary<string, string> mStartupLabels = new Dictionary<string, string>(StringComparer.Ordinal);

        private CultureInfo mCulture = CultureInfo.InvariantCulture;

        public static LocaManager instance
        {
            get { return sInstance ?? (sInstance = new LocaManager()); }
        }

        public static LocaManager getInstance()
        {
            return instance;
        }

        /// <summary>
        /// The language asked for, as two lower-case letters.
        /// </summary>
        public string currentLanguage { get; private set; }

        /// <summary>
        /// The language whose texts are loaded; FALLBACK_LANGUAGE when the asked one has none.
        /// </summary>
        public string currentLocalization { get; private set; }

        private LocaManager()
        {
            currentLanguage = FALLBACK_LANGUAGE;
            currentLocalization = FALLBACK_LANGUAGE;
        }

        public void addStartupLocaLabel(string id, string text)
        {
            mStartupLabels[id] = text;
        }

        /// <summary>
        /// Loads the texts of the language, or of FALLBACK_LANGUAGE when the language has none;
        /// done gets false when neither is there. The region picks the number format.
        /// </summary>
        public void loadLanguage(string language, string region, Action<bool> done)
        {
            language = string.IsNullOrEmpty(language) ? FALLBACK_LANGUAGE : language.ToLowerInvariant();
            currentLanguage = language;
            mCulture = getCulture(language, region);

            bool success = loadTexts(language);
            if (!success && language != FALLBACK_LANGUAGE)
            {
                success = loadTexts(FALLBACK_LANGUAGE);
            }

            com.alvoria.anno.gui.ApplicationFacade.sendNotification(com.alvoria.anno.gui.ApplicationFacade.LOCA_LANGUAGE_CHANGED, currentLanguage);

            if (done != null)
            {
                done(success);
            }
        }

        private bool loadTexts(string language)
        {
            var asset = Resources.Load(LOCA_RESOURCE_FOLDER + language) as TextAsset;
            if (asset == null)
            {
                return false;
            }

            try
            {
                var root = XDocument.Parse(asset.text).Root;
                mTexts.Clear();
                foreach (var section in root.Elements("section"))
                {
                    var sectionName = (string)section.Attribute("name");
                    foreach (var text in section.Elements("text"))
                    {
                        mTexts[key(sectionName, (string)text.Attribute("id"))] = text.Value;
                    }
                }
            }
            catch (System.Xml.XmlException e)
            {
                Debug.LogError("LocaManager.loadTexts(" + language + "): " + e.Message);
                return false;
            }

            currentLocalization = language;
            return true;
        }

        private static CultureInfo getCulture(string language, string region)
        {
            try
            {
                return string.IsNullOrEmpty(region)
                    ? CultureInfo.GetCultureInfo(language)
                    : CultureInfo.GetCultureInfo(language + "-" + region.ToUpperInvariant());
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        private static string key(string section, string id)
        {
            return section + "." + id;
        }

        public bool isTextAvailable(string section, string id)
        {
            return id != null && mTexts.ContainsKey(key(section, id));
        }

        /// <summary>
        /// The text with its parameters filled in. A missing text gives the text of the tooltip id
        /// when one is given, else its startup label, else the id itself.
        /// </summary>
        public string getText(string section, string id, flash.Array parameters = null, string tooltip = null)
        {
            string text;
            if (id == null)
            {
                return string.Empty;
            }
            if (!mTexts.TryGetValue(key(section, id), out text)
                && (tooltip == null || !mTexts.TryGetValue(key(section, tooltip), out text))
                && !mStartupLabels.TryGetValue(id, out text))
            {
                text = id;
            }
            return parameters != null ? replaceVariables(text, parameters) : text;
        }

        /// <summary>
        /// Replaces "%1", "%2" ... by the parameters; the highest numbers go first so "%10" is not
        /// taken for "%1".
        /// </summary>
        public string replaceVariables(string text, flash.Array parameters)
        {
            if (text == null || parameters == null)
            {
                return text;
            }
            for (int i = parameters.length; i >= 1; --i)
            {
                object value = parameters[i - 1];
                text = text.Replace("%" + i, value == null ? string.Empty : Convert.ToString(value, mCulture));
            }
            return text;
        }

        /// <summary>
        /// The text of the id for one, else of id + "_Plural" when there is one.
        /// </summary>
        public string getSingularPluralString(string section, string id, double amount)
        {
            if (amount != 1 && isTextAvailable(section, id + "_Plural"))
            {
                return getText(section, id + "_Plural");
            }
            return getText(section, id);
        }

        /// <summary>
        /// The island's name from the "INM" section when it has one there, else the name as it is.
        /// </summary>
        public string getOptionalLocalizedIslandName(string islandName)
        {
            if (isTextAvailable("INM", "IslandName_" + islandName))
            {
                return getText("INM", "IslandName_" + islandName);
            }
            return islandName;
        }

        /// <summary>
        /// Opens the terms of use in the player's language: their address is the label
        /// "TermsOfUseUrl" of the language's texts.
        /// </summary>
        public void openTermsOfUse()
        {
            Application.OpenURL(getText("LAB", "TermsOfUseUrl"));
        }

        /// <summary>
        /// Opens the privacy policy in the player's language, from the label "PrivacyPolicyUrl".
        /// </summary>
        public void openPrivacyPolicy()
        {
            Application.OpenURL(getText("LAB", "PrivacyPolicyUrl"));
        }

        /// <summary>
        /// The amount with group separators, as it is stored. The type is a cost type (0 experience,
        /// 1 coins, 2 goods, 3 hard currency).
        /// </summary>
        public string formatNumber(double value, int type = 0)
        {
            return Math.Floor(value).ToString("#,0", mCulture);
        }

        /// <summary>
        /// Coins and goods are stored multiplied by the goods multiplier; scaling divides them
        /// back.
        /// </summary>
        private static double scale(double value, int type)
        {
            if ((type == 1 || type == 2) && GameSettingsVO.GOODS_MULTIPLIER > 0)
            {
                return value / GameSettingsVO.GOODS_MULTIPLIER;
            }
            return value;
        }

        public string formatAndScaleThousandsNumber(double value, int type)
        {
            return formatNumber(scale(value, type), type);
        }

        /// <summary>
        /// The scaled amount shortened from a thousand on: 1.2K, 35M, 4.1B.
        /// </summary>
        public string formatAndScaleAbbreviatedNumber(double value, int type)
        {
            return abbreviate(scale(value, type), 1000);
        }

        /// <summary>
        /// Like formatAndScaleAbbreviatedNumber, but shortened only from ten thousand on, so four
        /// digits stay whole.
        /// </summary>
        public string formatAndScaleAbbreviatedNumberEx(double value, int type)
        {
            return abbreviate(scale(value, type), 10000);
        }

        private string abbreviate(double value, double from)
        {
            double magnitude = Math.Abs(value);
            if (magnitude < from)
            {
                return formatNumber(value);
            }
            string suffix = "K";
            double divisor = 1000;
            if (magnitude >= 1000000000)
            {
                suffix = "B";
                divisor = 1000000000;
            }
            else if (magnitude >= 1000000)
            {
                suffix = "M";
                divisor = 1000000;
            }
            double shortened = Math.Floor(value / divisor * 10) / 10;
            return shortened.ToString(shortened >= 100 ? "0" : "0.#", mCulture) + suffix;
        }

        /// <summary>
        /// A duration in milliseconds. Type 0 gives its two largest units ("2d 5h", "3m 20s");
        /// any other type gives the clock form "h:mm:ss".
        /// </summary>
        public string formatDuration(double milliseconds, int type = 0)
        {
            var time = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
            if (type != 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
            }
            if (time.TotalDays >= 1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}d {1}h", (int)time.TotalDays, time.Hours);
            }
            if (time.TotalHours >= 1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}h {1}m", time.Hours, time.Minutes);
            }
            if (time.TotalMinutes >= 1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}m {1}s", time.Minutes, time.Seconds);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}s", time.Seconds);
        }
    }
}
