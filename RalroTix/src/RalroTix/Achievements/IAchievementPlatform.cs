using System;

namespace RalroTix.Achievements {
	/// <summary>
	/// One achievement service. Callbacks may come at once or later.
	/// </summary>
	public interface IAchievementPlatform {
		AchievementPlatformType TargetPlatformType { get; }

		/// <summary>
		/// True when the player may refuse to be signed in automatically.
		/// </summary>
		bool supportsAutoLoginDisable();

		void authenticate(Action<IAchievementPlatform> onSuccess, Action<IAchievementPlatform, string> onFailure);

		bool isAuthenticated();

		void signOut();

		void requestAchievements(Action<IAchievementPlatform> onReceived, Action<IAchievementPlatform, string> onError);

		void reportProgress(string achievementId, double progress, Action<bool> onDone);

		void showAchievements();

		void showLeaderboards();
	}
}
