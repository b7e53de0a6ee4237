/*
 * Exposes an achievement's type and name as getter-only properties.
 */
namespace com.alvoria.anno.achievement
{
	public interface IAnnoAchievement
	{
		AchievementType type
		{
			get;
		}

		string name
		{
			get;
		}
	}
}
