/*
 * Start passes setup to E.execNextFrame. Unless the HASOFFERS kill switch is enabled, setup
 * initializes HasOffersBinding with the ids from Definitions and sends an install. The two public
 * callbacks only log.
 */
using AOT.MobileAppTracking;
using RalroTix;
using RalroTix.Logging;
using RalroTix.Resources;
using UnityEngine;

using ulogv2 = RalroTix.Logging.Log;

public class HasOffers : MonoBehaviour {

	private const string TAG = "TRACKING";

	public void Start() {
		E.execNextFrame (setup);
	}

	private static void setup() {
		Definitions defs = Definitions.instance;
		var killHasOffers = AOT.KillSwitches.isEnabled(AOT.KillSwitch.HASOFFERS);
		
		if(!killHasOffers) {
			HasOffersBinding.init (defs.advertiserId, defs.conversionKey, defs.siteId, defs.packageName, defs.MATdebug);
			HasOffersBinding.sendInstall ();
		}
	}
	
	/// <summary>
	/// The payload goes through E.fromBase64 before being logged as a warning under the TRACKING
	/// tag.
	/// </summary>
	public void trackerDidSucceed(string encodedString) {
		Log.xwarn( TAG, "HasOffers.trackerDidSucceed({0})", 
			E.fromBase64( encodedString ) 
		);
	}
	
	public void trackerDidFail(string error) {
		ulogv2.xerror( TAG, "HasOffers.trackerDidFail({0})", 
			error
		);
	}
	
}
