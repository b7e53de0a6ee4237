/*
 * Declares IslandVO; all its members come from BaseIslandVO.
 */
namespace com.alvoria.anno.island {
	public class IslandVO : BaseIslandVO {
	}
}
