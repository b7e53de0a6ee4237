namespace com.alvoria.anno.communication {

	/// <summary>
	/// Names the production component whose state the command changes; all members are inherited.
	/// </summary>
	public class ProductionStateUpdateMessage : BaseProductionStateUpdateMessage {
		public ProductionStateUpdateMessage() {
		}
	}
}
