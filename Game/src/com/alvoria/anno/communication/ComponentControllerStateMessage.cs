namespace com.alvoria.anno.communication {

	/// <summary>
	/// The client's list of component states (entity, type, version) for the zone and the visible island, sent to ask the server for a resync; all members are inherited.
	/// </summary>
	public class ComponentControllerStateMessage : BaseComponentControllerStateMessage {
		public ComponentControllerStateMessage() {
		}
	}
}
