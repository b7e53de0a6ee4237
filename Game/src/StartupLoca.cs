/*
 * Asset of startup texts stored as parallel arrays: one key array and one text array per language.
 * setupLocaManager picks the array for the current language and registers key/text pairs with
 * LocaManager.
 */
using com.alvoria.anno.gui.view;
using RalroTix.Localization;
using RalroTix.Util;
using UnityEngine;

public class StartupLoca : ScriptableObject {
    public string[] key;
    public string[] da;
    public string[] de;
    public string[] en;
    public string[] fr;
    public string[] hu;
    public string[] pl;
    public string[] es;
    public string[] ru;

    public void setupLocaManager() {
        LocaManager lm = LocaManager.getInstance();
        string[] texts = getTexts();
        // Stops at the shorter array, so missing translations leave the remaining keys
        // unregistered.
        for (var i = 0; i < key.Length && i < texts.Length; ++i) {
            lm.addStartupLocaLabel(key[i], texts[i]);
        }
    }

    private string[] getTexts() {
        // Matching ignores case; "en" and any unlisted language fall back to the English array.
        switch (getLanguage().ToLowerInvariant()) {
            case "da": return da;
            case "de": return de;
            case "fr": return fr;
            case "hu": return hu;
            case "pl": return pl;
            case "es": return es;
            case "ru": return ru;
            default: return en;
        }
    }

    private static string getLanguage() {
        return LocalizationBinding.getCurrentLanguage();
    }
}
