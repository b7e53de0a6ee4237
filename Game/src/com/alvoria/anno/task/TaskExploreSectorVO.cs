/*
 * TaskExploreSectorVO declares nothing beyond what BaseTaskExploreSectorVO provides.
 */
namespace com.alvoria.anno.task {
	public class TaskExploreSectorVO : BaseTaskExploreSectorVO {
	}
}
