/*
 * FlushTradeContainerVO is a bare subclass of BaseFlushTradeContainerVO with nothing added.
 */
namespace com.alvoria.anno.trade {
	public class FlushTradeContainerVO : BaseFlushTradeContainerVO {
	}
}
