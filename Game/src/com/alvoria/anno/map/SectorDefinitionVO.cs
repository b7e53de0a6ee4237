/*
 * Declares SectorDefinitionVO; all its members come from BaseSectorDefinitionVO.
 */
namespace com.alvoria.anno.map {
	public class SectorDefinitionVO : BaseSectorDefinitionVO {
	}
}
