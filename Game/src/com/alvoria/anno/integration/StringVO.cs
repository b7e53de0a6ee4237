/*
 * Declares StringVO; all its members come from BaseStringVO.
 */
namespace com.alvoria.anno.integration {
	public class StringVO : BaseStringVO {
	}
}
