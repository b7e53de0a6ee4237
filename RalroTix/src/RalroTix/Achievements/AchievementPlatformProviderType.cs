namespace RalroTix.Achievements {
	/// <summary>
	/// Which platforms the provider offers, by the definitions' achievement_platform_provider:
	/// MOCK_PROVIDER none, GOOGLE_PLAY_PROVIDER the Google Play games services.
	/// </summary>
	public enum AchievementPlatformProviderType {
		MOCK_PROVIDER,
		GOOGLE_PLAY_PROVIDER
	}
}
