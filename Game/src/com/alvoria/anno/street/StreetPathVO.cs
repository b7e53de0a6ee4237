/*
 * StreetPathVO is a bare subclass of BaseStreetPathVO with nothing added.
 */
namespace com.alvoria.anno.street {
	public class StreetPathVO : BaseStreetPathVO {
	}
}
