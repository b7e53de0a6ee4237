namespace com.alvoria.anno.communication {

	/// <summary>
	/// The server's answer to a resync request: either the full zone and island state or only what differs from the states the client sent; all members are inherited.
	/// </summary>
	public class ReinitializeComponentControllerMessage : BaseReinitializeComponentControllerMessage {
		public ReinitializeComponentControllerMessage() {
		}
	}
}
