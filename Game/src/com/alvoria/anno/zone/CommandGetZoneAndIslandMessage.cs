/*
 * Sealed zone-and-island request command; everything comes from
 * BaseCommandGetZoneAndIslandMessage.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using FluorineFx.AMF3;
	using flash;


	public sealed class CommandGetZoneAndIslandMessage : BaseCommandGetZoneAndIslandMessage {
		public CommandGetZoneAndIslandMessage() {
		}
	}
}
