using System;

using RalroTix;
using RalroTix.Logging;


namespace RalroTix.Prompt {
	/// <summary>
	/// This class wraps a platform's prompt manager.
	/// </summary>
	static public class PromptManager {
		#region Events
		
		/// - iOS -
		/// Fired when the text of a single-field prompt has been entered.
		/// 
		/// - Android -
		/// when a prompt has been finished firing off the input
		/// there could be 3 possible options: OK, Cancel and Neutral(3rd button)
		/// if ok, you can get the feedback value from the action performed on a textbox
		public static Event<string> singleFieldPromptTextEnteredEvent;
		
		/// Fired when someone cancelled a prompt.
		public static Event promptCancelledEvent;
		
		#endregion
		
		
		
		/// <summary>
		/// Subscribes once, the first time the class is used. A failure is logged, not thrown, so
		/// events may silently never fire.
		/// </summary>
		static PromptManager() {
			exec ( "setupPromptEvents", setupPromptEvents );
		}
		
		#region Android callback subscription
		
		/// <summary>
		/// Subscribes to the platform's prompt events.
		/// </summary>
		private static void setupPromptEvents() {
			EtceteraAndroidManager.promptFinishedWithTextEvent += onSingleFieldPromptTextEntered;
			EtceteraAndroidManager.promptCancelledEvent += onPromptCancelled;
		}
		
		/// <summary>
		/// Handles a confirmation from a single-field prompt on iOS, or the OK button on Android.
		/// </summary>
		/// <param name="text">Text.</param>
		private static void onSingleFieldPromptTextEntered( string text ) {
			// Forwards the text of the OK button to subscribers of
			// singleFieldPromptTextEnteredEvent.
			singleFieldPromptTextEnteredEvent.fire ( text );
		}
		
		/// <summary>
		/// Handles a cancellation from a single-field prompt.
		/// </summary>
		private static void onPromptCancelled() {
			promptCancelledEvent.fire ();
		}
		
		#endregion
		
		#region Utility
		
		private static void exec ( string funcname, Action action ) {
			try {
				log ( funcname );
				action ();
			} catch ( Exception e ) {
				logError ( funcname, e );
			}
		}
		
		private static void log ( string funcname ) {
			Log.xwarn ( "IAP", "PromptManager.{0}()", funcname );
		}
		
		private static void logError( string funcname, object arg ) {
			Log.xerror ( "IAP", "PromptManager.{0}({1})", funcname, arg );
		}
		
		#endregion
	}
	
}
