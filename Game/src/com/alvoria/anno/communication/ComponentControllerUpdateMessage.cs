namespace com.alvoria.anno.communication {

	/// <summary>
	/// The component changes and server messages the server attaches to an action result; all members are inherited.
	/// </summary>
	public class ComponentControllerUpdateMessage : BaseComponentControllerUpdateMessage {
		public ComponentControllerUpdateMessage() {
		}
	}
}
