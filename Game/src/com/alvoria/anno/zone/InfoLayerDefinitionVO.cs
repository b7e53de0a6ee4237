/*
 * Concrete info layer definition value object; its fields and serialization come from
 * BaseInfoLayerDefinitionVO.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class InfoLayerDefinitionVO : BaseInfoLayerDefinitionVO {
		public InfoLayerDefinitionVO() {
		}
	}
}
