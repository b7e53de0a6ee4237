/*
 * TaskShipExploreVO is an empty subclass of BaseTaskShipExploreVO with no own members.
 */
namespace com.alvoria.anno.task {
	public class TaskShipExploreVO : BaseTaskShipExploreVO {
	}
}
