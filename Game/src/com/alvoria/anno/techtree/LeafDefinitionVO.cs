/*
 * LeafDefinitionVO adds no members to BaseLeafDefinitionVO and relies on it entirely.
 */
namespace com.alvoria.anno.techtree {
	public class LeafDefinitionVO : BaseLeafDefinitionVO {
	}
}
