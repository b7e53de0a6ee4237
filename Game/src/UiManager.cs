using RalroTix.Gui;

/// <summary>
/// The windows a production building opens: the inventory, the ship builder, and the item
/// producer's order screen.
/// </summary>
public static class UiManager
{
	public const UiView M_WindowType_Inventory = UiView.Inventory;
	public const UiView M_WindowType_ShipBuilder = UiView.ShipConstructionPanel;
	public const UiView M_WindowType_ItemProducerConfig = UiView.BuildmenuPanelIcon;
}
