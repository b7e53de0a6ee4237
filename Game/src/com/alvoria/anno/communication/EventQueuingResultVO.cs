/*
 * Declares EventQueuingResultVO; all its members come from BaseEventQueuingResultVO.
 */
namespace com.alvoria.anno.communication {
	public class EventQueuingResultVO : BaseEventQueuingResultVO {
	}
}
