/*
 * Declares CollectMysteryBoxRewardMessageVO; all its members come from
 * BaseCollectMysteryBoxRewardMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class CollectMysteryBoxRewardMessageVO : BaseCollectMysteryBoxRewardMessageVO {
	}
}
