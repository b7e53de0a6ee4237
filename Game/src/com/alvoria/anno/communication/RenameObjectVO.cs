/*
 * Declares RenameObjectVO; all its members come from BaseRenameObjectVO.
 */
namespace com.alvoria.anno.communication {
	public class RenameObjectVO : BaseRenameObjectVO {
	}
}
