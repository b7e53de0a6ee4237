
/*
 * Empty sealed subclass that adds nothing to its base message.
 */
namespace com.alvoria.anno.usernotification
{
	public sealed class DeleteUserNotificationMessageVO : BaseDeleteUserNotificationMessageVO
	{
		public DeleteUserNotificationMessageVO()
		{
		}
	}
}
