/*
 * Declares AttractionInfoVO; all its members come from BaseAttractionInfoVO.
 */
namespace com.alvoria.anno.influencearea {
	public class AttractionInfoVO : BaseAttractionInfoVO {
	}
}
