using System;
using System.Collections.Specialized;
using System.Text;

using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Resources;



namespace RalroTix.VallaraPush {
	/// <summary>
	/// Contains constants and methods for registering a device with the VALLARA
	/// server in order to be able to receive our push notifications.
	/// </summary>
	static public class VallaraPushBinding {

		private const HttpVerb GET = HttpVerb.GET;
		private const string REGISTER = "/profile/?";

		/// <summary>
		/// Url for communication with the push server.
		/// </summary>
		public static string pushUrl = Definitions.instance.pushUrl;

		/// <summary>
		/// The id of the product being registered for push notifications.
		/// </summary>
		public static string vallaraId = Definitions.instance.productId;

		/// <summary>
		/// Initiates the registration process... so that the player can receive
		/// push notifications from the server.
		/// </summary>
		public static void init() {
			exec("init", vallaraId, register);
		}

		private static void exec( string funcname, object arg, Action action ) {
			try {
				log(funcname, arg);
				action ();
			} catch ( Exception e ) {
				logError(funcname, e);
			}
		}

		public static void register () {
			PlatformVallaraPushBinding.requestDeviceToken( sendRequest );
		}

		private static void sendRequest(string token) {
			// An empty or null token means registration failed; nothing is sent.
			if (token.isNullOrEmpty()) return;
			var deviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			sendHttpRequest( HttpVerb.GET, REGISTER, PlatformVallaraPushBinding.makeDeviceRegistrationRequestParameters( vallaraId, deviceId, token ) );
		}

		private static void sendHttpRequest( HttpVerb httpVerb, string queryUri, NameValueCollection parameters ) {
			var request = makeHttpRequest( httpVerb, queryUri, parameters ) ;
			// The registration request is retried at most once.
			request.maximumRetryCount = 1;
			
			// This creates a new BackgroundTask in which to process the request
			var processor = new AsyncTaskProcessor("U");
			// The request runs on a separate task processor, and the processor is stopped after it
			// finishes.
			E.execAsync( processor.add, () => sendAndLogResponse( request ), processor.stop );
		}
		
		/// Sends an HttpRequest and logs its response
		private static void sendAndLogResponse( HttpRequest request ) {
			// This simply processes the request
			request.send();
			
			if (request.response != null) Log.xwarn("UBIPUSH", "VallaraPushBinding.response = {0}", request.response.text);
			else Log.xerror( "UBIPUSH", "VallaraPushBinding: NO RESPONSE" );
		}

		private static HttpRequest makeHttpRequest( HttpVerb verb, string queryUri, NameValueCollection parameters ) {
			
			string uri =  makeRequestUrl( queryUri,  parameters );
			
			return HttpVerbs.makeRequest( verb, uri );
		}
		
		private static string makeRequestUrl( string queryUri,  NameValueCollection parameters ) {
			var sb = makeStringBuilder();
			sb.Append( pushUrl );
			// Adds the separator only when pushUrl lacks a trailing slash, so the path never gets
			// a doubled or missing slash.
			if ( pushUrl.last() != '/' ) {
				sb.Append( '/' );
			}
			sb.Append( queryUri );
			sb.Append( parameters.urlEncode() );
			return sb.ToString();
		}
		
		/// <summary>
		/// One builder per thread, so concurrent requests on different threads do not share a
		/// buffer.
		/// </summary>
		[ThreadStatic] private static StringBuilder sStringBuilder;
		private static StringBuilder makeStringBuilder() {
			var sb = sStringBuilder ?? ( sStringBuilder = new StringBuilder( 400 ) );
			// Clears previous contents while keeping the allocated capacity.
			sb.Length = 0;
			return sb;
		}

		private static void log( string funcname, object arg ) {
			Log.xwarn( "UBIPUSH", "VallaraPushBinding.{0}({1})", funcname, arg );
		}
		
		private static void logError( string funcname, object arg ) {
			Log.xerror( "UBIPUSH", "VallaraPushBinding.{0}(): {1}", funcname, arg );
		}

	} // VallaraPushBinding
} // RalroTix.VallaraPush
