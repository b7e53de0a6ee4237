/// <summary>
/// Names of notifications about the building handle and the tutorial pointers. A value must equal what the sender sends.
/// </summary>
public static class ApplicationMessages
{
	public const string BUILDING_HANDLE_DISAPPEARED = "BUILDING_HANDLE_DISAPPEARED";
	public const string BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY = "BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY";
	public const string HIGHLIGHT_CONTINUE = "HIGHLIGHT_CONTINUE";
	public const string HIGHLIGHT_RESTART = "HIGHLIGHT_RESTART";
}
