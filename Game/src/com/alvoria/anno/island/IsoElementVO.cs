/*
 * Declares IsoElementVO; all its members come from BaseIsoElementVO.
 */
namespace com.alvoria.anno.island {
	public class IsoElementVO : BaseIsoElementVO {
	}
}
