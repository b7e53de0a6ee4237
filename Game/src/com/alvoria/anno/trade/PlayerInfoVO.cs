/*
 * Adds to BasePlayerInfoVO a .NET ToString routed to toString and an avatar check through
 * E.hasChars.
 */
using flash;
using FluorineFx.AMF3;
using RalroTix;


namespace com.alvoria.anno.trade {
	public class PlayerInfoVO: BasePlayerInfoVO {


		public override string ToString() {
			return toString();
		}

		public bool hasAvatar() {
			return E.hasChars(avatar);
		}
	} // PlayerInfoVO
	
} // com.alvoria.anno.trade
