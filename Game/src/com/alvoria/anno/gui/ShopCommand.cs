/*
 * String names for shop commands, covering entering the tavern, the in-app purchase stages,
 * showing currency shops, placing orders, dragging the shop view, and closing or exiting. Every
 * value equals its constant name.
 */
namespace com.alvoria.anno.gui
{
    public class ShopCommand
    {
        public const string ENTER_TAVERN = "ENTER_TAVERN";
        /// <summary>
        /// The five IN_APP_PURCHASE_ names cover a purchase being requested, succeeding, failing,
        /// starting and being canceled.
        /// </summary>
        public const string IN_APP_PURCHASE_REQUEST = "IN_APP_PURCHASE_REQUEST";
        public const string IN_APP_PURCHASE_SUCCESS = "IN_APP_PURCHASE_SUCCESS";
        public const string IN_APP_PURCHASE_FAIL = "IN_APP_PURCHASE_FAIL";
        public const string IN_APP_PURCHASE_START = "IN_APP_PURCHASE_START";
        public const string IN_APP_PURCHASE_CANCEL = "IN_APP_PURCHASE_CANCEL";

        public const string SHOW_HARDCURRENCY_SHOP = "SHOW_HARDCURRENCY_SHOP";
        public const string SHOW_COINS_SHOP = "SHOW_COINS_SHOP";

        public const string SHOP_PLACE_ORDER = "SHOP_PLACE_ORDER";
        public const string SHOP_SCREEN_VIEW_DRAGGED = "SHOP_SCREEN_VIEW_DRAGGED";

        public const string SHOP_CLOSED = "SHOP_CLOSED";
        public const string SHOP_EXITED = "SHOP_EXITED";

        public ShopCommand()
        {
        }
    }
}
