/*
 * Empty subclass of BaseLeafVO, read from typed lists or cast from ComponentVO lists.
 */
namespace com.alvoria.anno.techtree {
	public class LeafVO : BaseLeafVO {
	}
}
