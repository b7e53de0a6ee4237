/*
 * Declares PierVO; all its members come from BasePierVO.
 */
namespace com.alvoria.anno.ship {
	public class PierVO : BasePierVO {
	}
}
