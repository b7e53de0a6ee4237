/*
 * Declares GridMapVO; all its members come from BaseGridMapVO.
 */
namespace com.alvoria.anno.island {
	public class GridMapVO : BaseGridMapVO {
	}
}
