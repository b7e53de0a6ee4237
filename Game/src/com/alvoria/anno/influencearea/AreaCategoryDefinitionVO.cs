/*
 * Declares AreaCategoryDefinitionVO; all its members come from BaseAreaCategoryDefinitionVO.
 */
namespace com.alvoria.anno.influencearea {
	public class AreaCategoryDefinitionVO : BaseAreaCategoryDefinitionVO {
	}
}
