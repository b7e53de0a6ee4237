/*
 * Declares InfluenceCacheEntryVO; all its members come from BaseInfluenceCacheEntryVO.
 */
namespace com.alvoria.anno.influencearea {
	public class InfluenceCacheEntryVO : BaseInfluenceCacheEntryVO {
	}
}
