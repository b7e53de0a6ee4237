/*
 * Empty subclass of BaseTaskDefinitionVO; typed lists of it are enumerated in flash.Object.
 */
namespace com.alvoria.anno.task {
	public class TaskDefinitionVO : BaseTaskDefinitionVO {
	}
}
