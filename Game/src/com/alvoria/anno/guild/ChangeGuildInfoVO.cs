/*
 * Declares ChangeGuildInfoVO; all its members come from BaseChangeGuildInfoVO.
 */
namespace com.alvoria.anno.guild {
	public class ChangeGuildInfoVO : BaseChangeGuildInfoVO {
	}
}
