/*
 * Declares VisitMonumentSlotMessageVO; all its members come from BaseVisitMonumentSlotMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class VisitMonumentSlotMessageVO : BaseVisitMonumentSlotMessageVO {
	}
}
