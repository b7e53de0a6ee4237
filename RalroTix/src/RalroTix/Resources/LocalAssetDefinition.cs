using UnityEngine;

namespace RalroTix.Resources
{
	/// <summary>
	/// Local asset definition enhances the AssetDefinition by an additional reference to the directly usable unity object.
	/// </summary>
	public class LocalAssetDefinition : AssetDefinition {
		/// <summary>
		/// Set from the description's asset; null when the description has none, while the base
		/// still falls back to the description's name.
		/// </summary>
		public Object referencedAsset;
		
		public LocalAssetDefinition (AssetDescription entry, string identifier) : base (entry, identifier)
		{
			referencedAsset = entry.asset;
		}
	}
}
