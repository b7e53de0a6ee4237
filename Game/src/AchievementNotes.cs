/// <summary>
/// Names of the achievement notifications. A value must equal what the sender sends.
/// </summary>
public static class AchievementNotes
{
	public const string ACHIEVEMENT_GAINED = "AchievementGained";
}
