/// <summary>
/// Names of the notifications about planning a building: its costs and its handle. A value must equal what the sender sends.
/// </summary>
public static class PlanningViewNotifications
{
	public const string BUILDING_COST_DETERMINED = "BUILDING_COST_DETERMINED";
	public const string BUILDING_HANDLE_DISAPPEARED = "BUILDING_HANDLE_DISAPPEARED";
	public const string DRAG_HANDLE_DISAPPEARED = "DRAG_HANDLE_DISAPPEARED";
	public const string RESOURCES_ALL_AVAILABLE = "RESOURCES_ALL_AVAILABLE";
}
