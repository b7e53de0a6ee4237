/*
 * Declares InfoLayerHolderVO; all its members come from BaseInfoLayerHolderVO.
 */
namespace com.alvoria.anno.map {
	public class InfoLayerHolderVO : BaseInfoLayerHolderVO {
	}
}
