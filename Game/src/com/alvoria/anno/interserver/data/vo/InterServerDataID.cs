namespace com.alvoria.anno.interserver.data.vo {

	/// <summary>
	/// Identifies data that is shared between game servers by its source player and a unique id; all members are inherited.
	/// </summary>
	public class InterServerDataID : BaseInterServerDataID {
		public InterServerDataID() {
		}
	}
}
