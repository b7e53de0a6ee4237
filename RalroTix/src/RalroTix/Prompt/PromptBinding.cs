using RalroTix;



namespace RalroTix.Prompt {
	/// <summary>
	/// This class wraps a platform's prompt binding.
	/// </summary>
	static public class PromptBinding {

		#region Interface
		
		/// <summary>
		/// Platform-neutral entry point; the input arrives through the PromptManager events.
		/// </summary>
		static public void showPromptWithOneField(string title, string message, string placeHolder, bool autocomplete) {
			PlatformPromptBinding.showPromptWithOneField(title, message, placeHolder, autocomplete);
		}
		
		#endregion
		
	}
}
