namespace RalroTix.Resources
{
	public static class AssetBundlePlatformExtensions {

		/// <summary>
		/// The name the mobile authentication server (M.A.S.) knows the bundle variant by: the
		/// member's name in lower case, e.g. "androidphone_etc". UNKNOWN has none and gives an
		/// empty string.
		/// </summary>
		public static string toMasPlatformString (this AssetBundlePlatform platform)
		{
			if (platform == AssetBundlePlatform.UNKNOWN) {
				return string.Empty;
			}
			return platform.ToString().ToLowerInvariant();
		}
	}
}
