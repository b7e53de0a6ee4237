/*
 * Concrete change-island message value object whose content comes entirely from its base class.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class ChangeIslandMessageVO : BaseChangeIslandMessageVO {
		public ChangeIslandMessageVO() {
		}
	}
}
