namespace com.alvoria.anno.task {

	/// <summary>
	/// Stops the task of an actor; all members are inherited.
	/// </summary>
	public class StopTaskMessage : BaseStopTaskMessage {
		public StopTaskMessage() {
		}
	}
}
