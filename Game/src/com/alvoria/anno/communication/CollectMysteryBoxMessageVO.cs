/*
 * Declares CollectMysteryBoxMessageVO; all its members come from BaseCollectMysteryBoxMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class CollectMysteryBoxMessageVO : BaseCollectMysteryBoxMessageVO {
	}
}
