/// <summary>
/// Names of the notifications about the island map. A value must equal what the sender sends.
/// </summary>
public static class MapNotification
{
	public const string ISLAND_LOADED = "ISLAND_LOADED";
}
