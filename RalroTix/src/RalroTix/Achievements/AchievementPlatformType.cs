namespace RalroTix.Achievements {
	/// <summary>
	/// The services achievements are reported to; the integer is the key of a platform's saved
	/// auto-login state.
	/// </summary>
	public enum AchievementPlatformType {
		GOOGLE_PLAY,
		GAME_CENTER
	}
}
