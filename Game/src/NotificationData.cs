/// <summary>
/// Names of notifications views send about the player, sharing and messages. A value must equal what
/// the listener hears.
/// </summary>
public static class NotificationData
{
	public const string PLAYER_NAME_CHANGED = "PLAYER_NAME_CHANGED";
	public const string REGISTER_CONFIRMATION = "REGISTER_CONFIRMATION";
	public const string SHARE_QUEST = "SHARE_QUEST";
	public const string SHOW_NOTIFICATION_MESSAGE = "SHOW_NOTIFICATION_MESSAGE";
}
