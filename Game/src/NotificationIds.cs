/// <summary>
/// Names of the island, ship and route notifications the island screens hear. A value must equal what the sender sends.
/// </summary>
public static class NotificationIds
{
	public const string ISLAND_SELECTED = "ISLAND_SELECTED";
	public const string IslandListChanged = "IslandListChanged";
	public const string IslandSwitched = "IslandSwitched";
	public const string PendingIslandChanged = "PendingIslandChanged";
	public const string PendingListChanged = "PendingListChanged";
	public const string RouteListChanged = "RouteListChanged";
	public const string SHIP_INFO_POPUP = "SHIP_INFO_POPUP";
	public const string SHIP_ISLAND_COLONIZATION_STARTED = "SHIP_ISLAND_COLONIZATION_STARTED";
	public const string SHIP_ISLAND_EXPLORE_STARTED = "SHIP_ISLAND_EXPLORE_STARTED";
	public const string ShipChanged = "ShipChanged";
	public const string ShowShipPendingIslands = "ShowShipPendingIslands";
	public const string ShowShipRoutes = "ShowShipRoutes";
	public const string SwitchIsland = "SwitchIsland";
}
