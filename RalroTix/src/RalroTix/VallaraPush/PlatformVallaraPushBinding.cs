/*
 * Builds the device-registration query parameters and obtains a Google Cloud Messaging
 * registration token. The token is passed to a single stored callback, which receives an empty
 * string when registration fails.
 */
using System;
using System.Collections.Specialized;

using RalroTix.Http;


namespace RalroTix.VallaraPush {
	static internal class PlatformVallaraPushBinding {

		#region Device-level methods
		
		
		static internal NameValueCollection makeDeviceRegistrationRequestParameters ( string vallaraId, string udid, string token ) {
			var parameters = new NameValueCollection();

			// These key names must match what the push server's register action reads.
			parameters.Add ( "action", "register" );
			parameters.Add ( "productid", vallaraId );
			parameters.Add ( "deviceuid", udid );
			parameters.Add ( "gcm_regid", token );

			return parameters;
		}

		static internal void requestDeviceToken ( Action<string> tokenCallback ) {
			sTokenCallback = tokenCallback;

			GoogleCloudMessagingManager.registrationSucceededEvent += registrationSucceededEvent;
			GoogleCloudMessagingManager.registrationFailedEvent += registrationFailedEvent;

			// The token arrives later through one of the two subscribed events, not as a return
			// value.
			GoogleCloudMessaging.register ( Resources.Definitions.instance.googleAppId );
		}



		#endregion
		#region Private-Impl

		/// <summary>
		/// Holds only the latest callback, so a later request replaces the earlier one.
		/// </summary>
		static private Action<string> sTokenCallback;

		static private void registrationSucceededEvent ( string obj ) {
			sTokenCallback ( obj );
		}

		static private void registrationFailedEvent ( string obj ) {
			//We pass empty string as token on error case
			sTokenCallback ( string.Empty );
		}

		#endregion
	}
}
