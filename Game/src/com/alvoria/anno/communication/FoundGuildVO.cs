/*
 * Declares FoundGuildVO; all its members come from BaseFoundGuildVO.
 */
namespace com.alvoria.anno.communication {
	public class FoundGuildVO : BaseFoundGuildVO {
	}
}
