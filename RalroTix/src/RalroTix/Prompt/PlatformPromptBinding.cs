/*
 * Shows a native Android text prompt through EtceteraAndroid, using the given title and message
 * with OK and Cancel buttons.
 */
using RalroTix;
using RalroTix.Logging;


namespace RalroTix.Prompt {
	static internal class PlatformPromptBinding {
		
		#region Internal
		
		static internal void showPromptWithOneField ( string title, string message, string placeHolder, bool autocomplete ) {
			EtceteraAndroid.showAlertPrompt ( title, message, string.Empty, string.Empty, "OK", "Cancel" );
		}
		
		
		#endregion
		
	}
	
}
