/// <summary>
/// Names of the notifications mediators listen to, one place for the names that are sent as
/// literals elsewhere. A value must equal what the sender sends.
/// </summary>
public static class Notifications
{
	/// <summary>
	/// Lifecycle names whose values equal the constant names.
	/// </summary>
	public const string APP_IN_FOREGROUND = "APP_IN_FOREGROUND";
	public const string APP_ON_DESTROY = "APP_ON_DESTROY";
	public const string ON_APPLICATION_QUIT = "ON_APPLICATION_QUIT";
	public const string STARTUP_FINISHED = "STARTUP_FINISHED";
	public const string TEARDOWN = "TEARDOWN";
	public const string ENABLE_ALL_GUI = "ENABLE_ALL_GUI";

	/// <summary>
	/// Values here mix styles: some equal the constant's name, others are camel case. The value,
	/// not the constant's name, is what must match the sender.
	/// </summary>
	public const string AVATAR_CREATION_COMPLETE = "AvatarCreationComplete";
	public const string AVATAR_UPDATED_LOCAL = "AVATAR_UPDATED_LOCAL";
	public const string GLOBAL_PLAYER_DATA_INITIALIZED = "GlobalPlayerDataInitialized";
	public const string GLOBAL_PLAYER_DATA_CHANGED = "GlobalPlayerDataChanged";

	/// <summary>
	/// ResourceListMediator listens for these same two strings as literals, so changing a value
	/// here does not change what it hears.
	/// </summary>
	public const string GOODS_INITIALIZED = "GoodsInitialized";
	public const string ISLAND_GOODS_CHANGED = "IslandGoodsChanged";
	public const string ISLAND_SWITCHED = "IslandSwitched";
	public const string ITEM_PRODUCTION_CHANGED = "ItemProductionChanged";
	public const string PRODUCTION_ORDER_PLACED = "PRODUCTION_ORDER_PLACED";
	public const string SET_ITEM_PRODUCTION_FINISHED_PENDING = "SET_ITEM_PRODUCTION_FINISHED_PENDING";
	public const string PLACED_TEMPORARY_BUILDING = "PlacedTemporaryBuilding";
	/// <summary>
	/// Same string as QuestNotes.NOTHING_SELECTED, so both constants name one notification, and a
	/// listener on either hears senders of both.
	/// </summary>
	public const string NOTHING_SELECTED = "NOTHING_SELECTED";
	public const string SHIP_CHANGED = "ShipChanged";

	public const string MESSAGE_INBOX_CHANGED = "MESSAGE_INBOX_CHANGED";
	public const string MESSAGE_OUTBOX_CHANGED = "MESSAGE_OUTBOX_CHANGED";
	public const string SHOW_MESSAGE_COMPOSE = "SHOW_MESSAGE_COMPOSE";
	public const string HIDE_MESSAGE = "HIDE_MESSAGE";
	public const string NGUI_RECIPIENT_PRESSED_IN_MESSAGES = "NGUI_RECIPIENT_PRESSED_IN_MESSAGES";
	public const string NGUI_TOPIC_PRESSED_IN_MESSAGES = "NGUI_TOPIC_PRESSED_IN_MESSAGES";

	public const string NOTIFICATION_ADDED = "NOTIFICATION_ADDED";
	public const string NOTIFICATION_REMOVED = "NOTIFICATION_REMOVED";
	public const string SHOW_NOTIFICATION_MESSAGE = "SHOW_NOTIFICATION_MESSAGE";

	public const string OPTIONS_SCREEN_OPENED = "OPTIONS_SCREEN_OPENED";
	public const string OPTIONS_SCREEN_CLOSED = "OPTIONS_SCREEN_CLOSED";
	public const string FEEDBACK_SCREEN_CLOSED = "FEEDBACK_SCREEN_CLOSED";
	public const string REGISTER_CONFIRMATION = "REGISTER_CONFIRMATION";

	public const string GAIN_RESOURCES_SHOP = "GAIN_RESOURCES_SHOP";
	public const string HIGHLIGHT_RESTART = "HIGHLIGHT_RESTART";

	/// <summary>
	/// Camel-case values again; a sender using the upper-case form of the name would not reach
	/// listeners of these.
	/// </summary>
	public const string VIEW_TRADE_BUY_PANEL = "ViewTradeBuyPanel";
	public const string VIEW_TRADE_SELL_PANEL = "ViewTradeSellPanel";
}
