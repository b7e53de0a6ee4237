/*
 * Declares NPCPathInformationVO; all its members come from BaseNPCPathInformationVO.
 */
namespace com.alvoria.anno.influencearea {
	public class NPCPathInformationVO : BaseNPCPathInformationVO {
	}
}
