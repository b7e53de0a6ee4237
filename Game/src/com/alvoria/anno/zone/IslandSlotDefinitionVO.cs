/*
 * Sealed island slot definition value object with no members beyond its base class.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public sealed class IslandSlotDefinitionVO : BaseIslandSlotDefinitionVO {
		public IslandSlotDefinitionVO() {
		}
	}
}
