/*
 * Empty subclass; every field and behavior comes from its base class.
 */
namespace com.alvoria.anno.achievement {
	public class AchievementCategoryDefinitionVO : BaseAchievementCategoryDefinitionVO {
	}
}
