using System;

namespace RalroTix.Resources
{
	/// <summary>
	/// Every call takes name and version together, so one name with two versions means two separate
	/// entries.
	/// </summary>
	public interface IAssetBundleDatabase
	{
		/// <summary>
		/// Determines if is bundle loaded the specified assetBundleName and version.
		/// </summary>
		/// <returns><c>true</c> if is bundle loaded the specified assetBundleName version; otherwise, <c>false</c>.</returns>
		/// <param name="assetBundleName">Asset bundle name.</param>
		/// <param name="version">Version.</param>
		bool isBundleLoaded(string assetBundleName, int version);
	
		/// <summary>
		/// Gets the bundle.
		/// </summary>
		/// <returns>The bundle.</returns>
		/// <param name="assetBundleName">Asset bundle name.</param>
		/// <param name="version">Version.</param>
		SmartAssetBundle getBundle(string assetBundleName, int version);
		
		/// <summary>
		/// Loads the bundle.
		/// </summary>
		/// <param name="assetBundleName">Asset bundle name.</param>
		/// <param name="version">Version.</param>
		/// <param name="crc">Crc.</param>
		/// <param name="callback">Callback.</param>
		/// <param name="error">Error.</param>
		void loadBundle(string assetBundleName, int version, uint crc, Action<SmartAssetBundle> callback, Action<string> error);

		/// <summary>
		/// Removes the bundle.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="version">Version.</param>
		void removeBundle(string name, int version);
	}
}
