/*
 * Declares EnterWorldVO; all its members come from BaseEnterWorldVO.
 */
namespace com.alvoria.anno.communication {
	public class EnterWorldVO : BaseEnterWorldVO {
	}
}
