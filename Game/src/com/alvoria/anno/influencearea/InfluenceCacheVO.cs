/*
 * Declares InfluenceCacheVO; all its members come from BaseInfluenceCacheVO.
 */
namespace com.alvoria.anno.influencearea {
	public class InfluenceCacheVO : BaseInfluenceCacheVO {
	}
}
