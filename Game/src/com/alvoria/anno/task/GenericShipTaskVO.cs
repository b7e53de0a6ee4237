/*
 * GenericShipTaskVO inherits all of BaseGenericShipTaskVO and declares nothing itself.
 */
namespace com.alvoria.anno.task {
	public class GenericShipTaskVO : BaseGenericShipTaskVO {
	}
}
