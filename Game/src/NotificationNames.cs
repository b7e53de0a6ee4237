/// <summary>
/// Names of application notifications several mediators hear. A value must equal what the sender sends.
/// </summary>
public static class NotificationNames
{
	public const string INHABITANTS_CHANGED = "InhabitantsChanged";
	public const string SHIP_ISLAND_COLONIZATION_STARTED = "SHIP_ISLAND_COLONIZATION_STARTED";
	public const string STARTUP_FINISHED = "STARTUP_FINISHED";
	public const string TEARDOWN = "TEARDOWN";
}
