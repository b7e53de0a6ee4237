namespace com.alvoria.anno.task {

	/// <summary>
	/// Starts a task for an actor, with the task's own properties; all members are inherited.
	/// </summary>
	public class StartTaskMessage : BaseStartTaskMessage {
		public StartTaskMessage() {
		}
	}
}
