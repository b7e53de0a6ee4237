namespace RalroTix.Gui {
    /// <summary>
    /// The buttons whose interaction state (enabled, read-only, visible) the interface tracks.
    /// UiButtonExtensions reads them back from their member names.
    /// </summary>
    public enum UiButton {
        NONE = 0,
        ANNO_UI_BUTTON_ERASE_ITEM,
        ANNO_UI_BUTTON_MOVE_ITEM,
        BUILD_ACTION,
        BUTTON_HAVE,
        CITY_LEVEL_DISPLAY,
        INFO,
        MENU_SHOP,
        NAVI,
        STICKY_BUILDING_MODE
    }
}
