/*
 * Declares PassivInfluenceCacheVO; all its members come from BasePassivInfluenceCacheVO.
 */
namespace com.alvoria.anno.influencearea {
	public class PassivInfluenceCacheVO : BasePassivInfluenceCacheVO {
	}
}
