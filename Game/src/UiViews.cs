using RalroTix.Gui;

/// <summary>
/// The build menu's screens by role; roads are picked from the same building list.
/// </summary>
public static class UiViews
{
	public const UiView BUILDING_MENU = UiView.BuildMenu;
	public const UiView BUILDING_LIST = UiView.BuildingList;
	public const UiView ROAD_BUILDING_LIST = UiView.BuildingList;
}
