/*
 * Maps role names to UiView members, so callers open screens by role. Several roles point at
 * members whose names differ from the role, and the mapping stands as written.
 */
using RalroTix.Gui;

/// <summary>
/// The screens the game opens by their role, named after what they show.
/// </summary>
public static class Views
{
	/// <summary>
	/// Being const, these values are fixed at compile time and can serve as switch case labels.
	/// </summary>
	public const UiView ALERT_SCREEN_OK = UiView.AlertScreenOk;
	public const UiView ALERT_SCREEN_OK_CANCEL = UiView.AlertScreenOkCancel;
	public const UiView CONTEXT_ITEM = UiView.ItemDetailsViewDescription;
	public const UiView FEEDBACK = UiView.FeedbackScreen;
	public const UiView NOTIFICATION = UiView.NotificationList;
	public const UiView OPTIONS = UiView.GoHomeOptionsScreen;
	public const UiView PLAYER_LEVEL = UiView.LevelBarPanel;
	public const UiView PRODUCTION_CHAIN = UiView.ItemProducerProductionChain;
	public const UiView QUEST_LOG = UiView.QuestPanelList;
	public const UiView TRADING_WINDOW_ISLAND = UiView.PlayerTradeScreen;
	public const UiView TRADING_WINDOW_SHIP = UiView.ShipConstructionPanel;
}
