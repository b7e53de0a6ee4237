
/*
 * Empty sealed subclass that adds nothing to its base definition.
 */
namespace com.alvoria.anno.usernotification
{
	public sealed class UserNotificationCategoryDefinitionVO : BaseUserNotificationCategoryDefinitionVO
	{
		public UserNotificationCategoryDefinitionVO()
		{
		}
	}
}
