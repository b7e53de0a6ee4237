
/*
 * Empty sealed subclass that adds nothing to BaseUserNotificationVO.
 */
namespace com.alvoria.anno.usernotification
{
	public sealed class UserNotificationVO : BaseUserNotificationVO
	{
		public UserNotificationVO()
		{
		}
	}
}
