/*
 * Declares MonumentSlotMessageVO; all its members come from BaseMonumentSlotMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class MonumentSlotMessageVO : BaseMonumentSlotMessageVO {
	}
}
