/*
 * Declares AreaDefinitionVO; all its members come from BaseAreaDefinitionVO.
 */
namespace com.alvoria.anno.influencearea {
	public class AreaDefinitionVO : BaseAreaDefinitionVO {
	}
}
