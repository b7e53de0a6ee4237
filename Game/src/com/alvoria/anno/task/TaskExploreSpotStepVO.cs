/*
 * TaskExploreSpotStepVO is a bare subclass of BaseTaskExploreSpotStepVO with no added members.
 */
namespace com.alvoria.anno.task {
	public class TaskExploreSpotStepVO : BaseTaskExploreSpotStepVO {
	}
}
