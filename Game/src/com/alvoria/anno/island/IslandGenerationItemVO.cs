/*
 * Declares IslandGenerationItemVO; all its members come from BaseIslandGenerationItemVO.
 */
namespace com.alvoria.anno.island {
	public class IslandGenerationItemVO : BaseIslandGenerationItemVO {
	}
}
