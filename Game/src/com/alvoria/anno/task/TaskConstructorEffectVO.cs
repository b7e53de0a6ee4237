/*
 * Empty subclass of BaseTaskConstructorEffectVO with no members of its own.
 */
namespace com.alvoria.anno.task {
	public class TaskConstructorEffectVO : BaseTaskConstructorEffectVO {
	}
}
