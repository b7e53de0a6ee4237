/*
 * TaskShipClaimVO inherits everything from BaseTaskShipClaimVO and declares nothing.
 */
namespace com.alvoria.anno.task {
	public class TaskShipClaimVO : BaseTaskShipClaimVO {
	}
}
