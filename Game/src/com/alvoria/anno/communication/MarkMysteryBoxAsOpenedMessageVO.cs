/*
 * Declares MarkMysteryBoxAsOpenedMessageVO; all its members come from
 * BaseMarkMysteryBoxAsOpenedMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class MarkMysteryBoxAsOpenedMessageVO : BaseMarkMysteryBoxAsOpenedMessageVO {
	}
}
