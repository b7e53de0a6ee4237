/*
 * Sealed concrete Wally reference value object, inheriting everything from BaseWallyReferenceVO.
 */
namespace com.alvoria.anno.wally {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public sealed class WallyReferenceVO : BaseWallyReferenceVO {
		public WallyReferenceVO() {
		}
	}
}
