/*
 * Declares TransportGoodEntryVO; all its members come from BaseTransportGoodEntryVO.
 */
namespace com.alvoria.anno.ship {
	public class TransportGoodEntryVO : BaseTransportGoodEntryVO {
	}
}
