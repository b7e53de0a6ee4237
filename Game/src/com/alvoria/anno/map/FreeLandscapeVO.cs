/*
 * Declares FreeLandscapeVO; all its members come from BaseFreeLandscapeVO.
 */
namespace com.alvoria.anno.map {
	public class FreeLandscapeVO : BaseFreeLandscapeVO {
	}
}
