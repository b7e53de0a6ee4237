/*
 * TreeDefinitionVO is a bare subclass of BaseTreeDefinitionVO with nothing added.
 */
namespace com.alvoria.anno.techtree {
	public class TreeDefinitionVO : BaseTreeDefinitionVO {
	}
}
