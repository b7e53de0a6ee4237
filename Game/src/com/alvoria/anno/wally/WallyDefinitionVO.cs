/*
 * Sealed concrete Wally definition value object; everything comes from BaseWallyDefinitionVO.
 */
namespace com.alvoria.anno.wally {
	using com.alvoria.anno.component;
	using com.alvoria.anno.item;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public sealed class WallyDefinitionVO : BaseWallyDefinitionVO {
		public WallyDefinitionVO() {
		}
	}
}
