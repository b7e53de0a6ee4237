/*
 * Declares BuyGuildTagVO; all its members come from BaseBuyGuildTagVO.
 */
namespace com.alvoria.anno.guild {
	public class BuyGuildTagVO : BaseBuyGuildTagVO {
	}
}
