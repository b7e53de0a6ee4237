/*
 * Empty subclass of BaseCategoryRefVO, iterated by a typed GetValueFromEnumerator overload.
 */
namespace com.alvoria.anno.shop {
	public class CategoryRefVO : BaseCategoryRefVO {
	}
}
