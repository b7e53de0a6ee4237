using System;

using UnityEngine;

namespace RalroTix.Resources
{
	/// <summary>
	/// A loaded asset bundle with its name and version, counting the assets taken from it; it is
	/// unloaded when asked to and nothing taken from it is still held.
	/// </summary>
	public class SmartAssetBundle
	{
		private AssetBundle mBundle;
		private int mReferences;

		public readonly string name;
		public readonly int version;

		public SmartAssetBundle(string name, int version, AssetBundle bundle)
		{
			this.name = name;
			this.version = version;
			mBundle = bundle;
		}

		/// <summary>
		/// The asset of that name and type, or null if the bundle has none (or is unloaded).
		/// Each asset returned counts as a reference until release.
		/// </summary>
		public UnityEngine.Object loadAsset(string assetName, Type type)
		{
			if (mBundle == null)
			{
				return null;
			}
			UnityEngine.Object asset = mBundle.Load(assetName, type);
			if (asset != null)
			{
				++mReferences;
			}
			return asset;
		}

		public void release()
		{
			if (mReferences > 0)
			{
				--mReferences;
			}
		}

		/// <summary>
		/// Unloads the bundle unless assets taken from it are still held; true when it is gone.
		/// </summary>
		public bool tryUnload()
		{
			if (mReferences > 0 || mBundle == null)
			{
				return mBundle == null;
			}
			mBundle.Unload(false);
			mBundle = null;
			return true;
		}

		public override string ToString()
		{
			return string.Format("SmartAssetBundle({0} v{1} refs={2})", name, E.toString(version), E.toString(mReferences));
		}
	}
}
