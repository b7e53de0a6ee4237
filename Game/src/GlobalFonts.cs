/*
 * Exposes the fonts of the last awakened GlobalFonts instance through a static lookup by enum.
 */
using UnityEngine;

public class GlobalFonts : MonoBehaviour {

    // names for predefined ui fonts
    public enum GlobalFontNames {
        FontBoldLarge,
        FontBoldMedium,
        FontBoldSmall,
        FontRegularSmall
    }
    public UIFont[] fonts;
    private static GlobalFonts instance;

    public static UIFont getGlobalFont(GlobalFontNames fontName) {
        if (instance != null && instance.fonts != null) {
            // Indexes by enum position, so the fonts array must list fonts in enum order; null is
            // returned before Awake or without an array.
            return instance.fonts[(int)fontName];
        }
        return null;
    }

    public static void loadGlobalFonts() {
    }

    public virtual void Awake() {
        instance = this;
    }
}
