using RalroTix.Logging;

namespace com.alvoria.anno
{
	/// <summary>
	/// Errors found while loading the game's settings and graphics: they are logged and shown to
	/// the player in an alert.
	/// </summary>
	public static class ErrorMessages
	{
		public static void showErrorMessage(string _text)
		{
			Log.xerror("GAME", "ErrorMessages: {0}", _text);
			mx.controls.Alert.show(_text, "Error");
		}

		/// <summary>
		/// A file could not be read.
		/// </summary>
		public static void showIOErrorMessage(string _text)
		{
			Log.xerror("GAME", "ErrorMessages (IO): {0}", _text);
			mx.controls.Alert.show(_text, "IO Error");
		}
	}
}
