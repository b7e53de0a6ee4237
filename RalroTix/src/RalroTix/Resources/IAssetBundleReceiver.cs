/*
 * Callback that receives a loaded SmartAssetBundle along with its bundle name.
 */
namespace RalroTix.Resources
{
	public interface IAssetBundleReceiver
	{
		void loadedBundle(string assetBundleName, SmartAssetBundle assetBundle);
	}
}
