/*
 * Concrete change-island command; its behaviour lives in BaseCommandChangeIslandMessage.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using FluorineFx.AMF3;
	using flash;


	public class CommandChangeIslandMessage : BaseCommandChangeIslandMessage {
		public CommandChangeIslandMessage() {
		}
	}
}
