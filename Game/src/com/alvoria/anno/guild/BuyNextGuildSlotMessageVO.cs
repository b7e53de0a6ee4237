/*
 * Declares BuyNextGuildSlotMessageVO; all its members come from BaseBuyNextGuildSlotMessageVO.
 */
namespace com.alvoria.anno.guild {
	public class BuyNextGuildSlotMessageVO : BaseBuyNextGuildSlotMessageVO {
	}
}
