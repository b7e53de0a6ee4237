/*
 * Declares InterServerDataVO; all its members come from BaseInterServerDataVO.
 */
namespace com.alvoria.anno.interserver.data.vo {
	public class InterServerDataVO : BaseInterServerDataVO {
	}
}
