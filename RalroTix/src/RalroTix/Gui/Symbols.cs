namespace RalroTix.Gui {
    /// <summary>
    /// Names by role for the views and buttons that game rules (kill switches) act on.
    /// </summary>
    public static class Symbols {
        public const UiButton BUTTON_MAIN_HC_SHOP = UiButton.MENU_SHOP;
        public const UiView ALERT_SCREEN_OK = UiView.AlertScreenOk;
        public const UiView HARDCURRENCY_SHOP = UiView.ShopScreen;
    }
}
