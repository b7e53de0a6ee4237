/*
 * TaskShipVisitVO inherits all of BaseTaskShipVisitVO and adds nothing of its own.
 */
namespace com.alvoria.anno.task {
	public class TaskShipVisitVO : BaseTaskShipVisitVO {
	}
}
