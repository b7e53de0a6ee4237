/*
 * Sealed get-island command that adds nothing beyond BaseCommandGetIslandMessage.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using FluorineFx.AMF3;
	using flash;


	public sealed class CommandGetIslandMessage : BaseCommandGetIslandMessage {
		public CommandGetIslandMessage() {
		}
	}
}
