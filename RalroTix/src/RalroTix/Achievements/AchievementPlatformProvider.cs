/*
 * Decides which achievement platforms the game offers. The instance getter reads the provider name
 * from Definitions and parses it, then builds a provider whose map holds a Google Play platform
 * only for GOOGLE_PLAY_PROVIDER. Callers then list supportedPlatformTypes or look a platform up by
 * type.
 */
using System;
using System.Collections.Generic;

using RalroTix.Logging;
using RalroTix.Resources;

namespace RalroTix.Achievements {
	/// <summary>
	/// Offers the platforms that the definitions' achievement provider names; an unknown name
	/// offers none, like MOCK_PROVIDER.
	/// </summary>
	public class AchievementPlatformProvider : IAchievementPlatformProvider {
		private static AchievementPlatformProvider sInstance;

		private readonly Dictionary<AchievementPlatformType, IAchievementPlatform> mPlatforms = new Dictionary<AchievementPlatformType, IAchievementPlatform>();

		public static IAchievementPlatformProvider instance {
			get {
				// Built on the first read and then kept, so later changes to the definitions are
				// not seen.
				if (sInstance == null)
					sInstance = new AchievementPlatformProvider(parse(Definitions.instance.achievementPlatformProvider));
				return sInstance;
			}
		}

		public AchievementPlatformProvider(AchievementPlatformProviderType type) {
			// Any other type leaves the map empty, so supportedPlatformTypes is empty and
			// getPlatform returns null.
			if (type == AchievementPlatformProviderType.GOOGLE_PLAY_PROVIDER)
				mPlatforms[AchievementPlatformType.GOOGLE_PLAY] = new GooglePlayAchievementPlatform();
		}

		public IEnumerable<AchievementPlatformType> supportedPlatformTypes {
			get { return mPlatforms.Keys; }
		}

		public IAchievementPlatform getPlatform(AchievementPlatformType type) {
			IAchievementPlatform platform;
			return mPlatforms.TryGetValue(type, out platform) ? platform : null;
		}

		private static AchievementPlatformProviderType parse(string name) {
			AchievementPlatformProviderType type;
			// Enum.TryParse is case-sensitive here and returns false for null, so a null name or
			// one in the wrong case ends in the warning and MOCK_PROVIDER.
			if (Enum.TryParse(name, out type))
				return type;
			Log.xwarn("SOCIAL", "AchievementPlatformProvider: unknown provider '{0}', none used", name);
			return AchievementPlatformProviderType.MOCK_PROVIDER;
		}
	}
}
