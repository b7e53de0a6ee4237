/*
 * Wraps the Google Play games plugin singleton behind IAchievementPlatform. It turns the plugin's
 * plain callbacks into the success and failure callbacks the interface expects, and passes this as
 * the platform to each.
 */
using System;

using GooglePlayGames;

namespace RalroTix.Achievements {
	/// <summary>
	/// Achievements and leaderboards of the Google Play games services.
	/// </summary>
	public class GooglePlayAchievementPlatform : IAchievementPlatform {
		private static PlayGamesPlatform games {
			get { return PlayGamesPlatform.Instance; }
		}

		public AchievementPlatformType TargetPlatformType {
			get { return AchievementPlatformType.GOOGLE_PLAY; }
		}

		public bool supportsAutoLoginDisable() {
			return true;
		}

		public void authenticate(Action<IAchievementPlatform> onSuccess, Action<IAchievementPlatform, string> onFailure) {
			games.Authenticate(success => {
				// A false result goes to onFailure with a fixed message instead of the plugin's
				// reason.
				if (success)
					E.call(onSuccess, this);
				else
					E.call(onFailure, this, "not signed in to Google Play");
			});
		}

		public bool isAuthenticated() {
			return games.IsAuthenticated();
		}

		public void signOut() {
			games.SignOut();
		}

		public void requestAchievements(Action<IAchievementPlatform> onReceived, Action<IAchievementPlatform, string> onError) {
			games.LoadAchievements(achievements => {
				// Only whether the list loaded is passed on; the achievements themselves are not
				// handed to onReceived.
				if (achievements != null)
					E.call(onReceived, this);
				else
					E.call(onError, this, "achievements not loaded");
			});
		}

		public void reportProgress(string achievementId, double progress, Action<bool> onDone) {
			// onDone is handed straight to the plugin, so it receives the plugin's own success
			// flag.
			games.ReportProgress(achievementId, progress, onDone);
		}

		public void showAchievements() {
			games.ShowAchievementsUI();
		}

		public void showLeaderboards() {
			games.ShowLeaderboardUI();
		}
	}
}
