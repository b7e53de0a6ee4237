namespace RalroTix.Review {
	/// <summary>
	/// Asks the player to rate the game in the platform's store.
	/// </summary>
	static public class ReviewBinding {
		/// <summary>
		/// The Android store finds the game by its package, so appId is not used there.
		/// </summary>
		static public void askForReview(string title, string message, string appId) {
			EtceteraAndroid.askForReviewNow(title, message);
		}
	}
}
