/*
 * TaskShipMoveVO adds nothing to BaseTaskShipMoveVO, so all its members are inherited.
 */
namespace com.alvoria.anno.task {
	public class TaskShipMoveVO : BaseTaskShipMoveVO {
	}
}
