/*
 * GenericTaskVO adds no members, so everything comes from BaseGenericTaskVO.
 */
namespace com.alvoria.anno.task {
	public class GenericTaskVO : BaseGenericTaskVO {
	}
}
