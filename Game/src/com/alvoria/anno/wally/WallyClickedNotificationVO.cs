/*
 * Sealed concrete Wally click notification; all fields and serialization come from its base class.
 */
namespace com.alvoria.anno.wally {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public sealed class WallyClickedNotificationVO : BaseWallyClickedNotificationVO {
		public WallyClickedNotificationVO() {
		}
	}
}
