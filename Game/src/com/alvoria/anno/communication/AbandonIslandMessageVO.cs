/*
 * Declares AbandonIslandMessageVO; all its members come from BaseAbandonIslandMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class AbandonIslandMessageVO : BaseAbandonIslandMessageVO {
	}
}
