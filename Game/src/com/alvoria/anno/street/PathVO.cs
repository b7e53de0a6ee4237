/*
 * PathVO declares no members and relies entirely on BasePathVO.
 */
namespace com.alvoria.anno.street {
	public class PathVO : BasePathVO {
	}
}
