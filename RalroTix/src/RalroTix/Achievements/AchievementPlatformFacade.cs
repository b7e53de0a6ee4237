using System;
using System.Collections.Generic;

using RalroTix.Logging;

namespace RalroTix.Achievements {
	/// <summary>
	/// The game's one entry to the achievement platforms added to it. An achievement that no
	/// signed-in platform took is kept in the caller's cache and posted again after sign-in.
	/// </summary>
	public class AchievementPlatformFacade {
		private const string TAG = "SOCIAL";
		private const double FULL_PROGRESS = 100;

		private static readonly AchievementPlatformFacade sInstance = new AchievementPlatformFacade();

		private readonly List<IAchievementPlatform> mPlatforms = new List<IAchievementPlatform>();

		public static AchievementPlatformFacade instance {
			get { return sInstance; }
		}

		/// <summary>
		/// Adds the platform; one of the same type added before is replaced.
		/// </summary>
		public void addAchievementPlatform(IAchievementPlatform platform) {
			if (platform == null)
				return;
			lock (mPlatforms) {
				mPlatforms.RemoveAll(p => p.TargetPlatformType == platform.TargetPlatformType);
				mPlatforms.Add(platform);
			}
		}

		public bool isAvailable(AchievementPlatformType type) {
			return find(type) != null;
		}

		public bool isAuthenticated(AchievementPlatformType type) {
			var platform = find(type);
			return platform != null && platform.isAuthenticated();
		}

		/// <summary>
		/// Signs in to the platform of this type; without one nothing is called back.
		/// </summary>
		public void authenticate(AchievementPlatformType type, Action<IAchievementPlatform> onSuccess, Action<IAchievementPlatform, string> onFailure) {
			var platform = find(type);
			if (platform == null) {
				Log.xwarn(TAG, "AchievementPlatformFacade.authenticate({0}): NOT AVAILABLE", type);
				return;
			}
			platform.authenticate(onSuccess, onFailure);
		}

		public void signOut(AchievementPlatformType type) {
			var platform = find(type);
			if (platform != null)
				platform.signOut();
		}

		/// <summary>
		/// Asks every signed-in platform for its achievements; without one onError gets a null
		/// platform.
		/// </summary>
		public void requestAchievements(Action<IAchievementPlatform> onReceived, Action<IAchievementPlatform, string> onError) {
			var platforms = authenticatedPlatforms();
			if (platforms.Count == 0) {
				E.call(onError, null, "not signed in");
				return;
			}
			foreach (var platform in platforms)
				platform.requestAchievements(onReceived, onError);
		}

		/// <summary>
		/// Reports the achievement to every signed-in platform; it goes into cache when none is
		/// signed in or one refused it.
		/// </summary>
		public void reportProgress(List<string> cache, string achievementId, double progress) {
			var platforms = authenticatedPlatforms();
			if (platforms.Count == 0) {
				addToCache(cache, achievementId);
				return;
			}
			foreach (var platform in platforms) {
				platform.reportProgress(achievementId, progress, ok => {
					if (!ok)
						addToCache(cache, achievementId);
				});
			}
		}

		/// <summary>
		/// Reports the cached achievements to the signed-in platforms; each one taken leaves the
		/// cache.
		/// </summary>
		public void postCachedAchievements(List<string> cache) {
			if (cache == null)
				return;
			var platforms = authenticatedPlatforms();
			if (platforms.Count == 0)
				return;
			string[] ids;
			lock (cache)
				ids = cache.ToArray();
			foreach (var id in ids) {
				foreach (var platform in platforms) {
					var achievementId = id;
					platform.reportProgress(achievementId, FULL_PROGRESS, ok => {
						if (ok) {
							lock (cache)
								cache.Remove(achievementId);
						}
					});
				}
			}
		}

		public void showAchievements() {
			foreach (var platform in authenticatedPlatforms())
				platform.showAchievements();
		}

		public void showLeaderboards() {
			foreach (var platform in authenticatedPlatforms())
				platform.showLeaderboards();
		}

		private static void addToCache(List<string> cache, string achievementId) {
			if (cache == null || string.IsNullOrEmpty(achievementId))
				return;
			lock (cache) {
				if (!cache.Contains(achievementId))
					cache.Add(achievementId);
			}
		}

		private IAchievementPlatform find(AchievementPlatformType type) {
			lock (mPlatforms)
				return mPlatforms.Find(p => p.TargetPlatformType == type);
		}

		private List<IAchievementPlatform> authenticatedPlatforms() {
			lock (mPlatforms)
				return mPlatforms.FindAll(p => p.isAuthenticated());
		}
	}
}
