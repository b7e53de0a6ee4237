/*
 * Declares FieldTypeChangeVO; all its members come from BaseFieldTypeChangeVO.
 */
namespace com.alvoria.anno.island {
	public class FieldTypeChangeVO : BaseFieldTypeChangeVO {
	}
}
