using System.Collections.Generic;

namespace RalroTix.Achievements {
	public interface IAchievementPlatformProvider {
		IEnumerable<AchievementPlatformType> supportedPlatformTypes { get; }

		/// <summary>
		/// The platform of this type, or null when it is not supported.
		/// </summary>
		IAchievementPlatform getPlatform(AchievementPlatformType type);
	}
}
