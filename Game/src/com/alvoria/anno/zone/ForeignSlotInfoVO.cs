/*
 * Concrete foreign slot info value object that adds nothing to its base class.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class ForeignSlotInfoVO : BaseForeignSlotInfoVO {
		public ForeignSlotInfoVO() {
		}
	}
}
