/*
 * TaskHelpFriendWithConstructorVO adds no members to its base class and only inherits.
 */
namespace com.alvoria.anno.task {
	public class TaskHelpFriendWithConstructorVO : BaseTaskHelpFriendWithConstructorVO {
	}
}
