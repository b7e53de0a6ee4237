using System;
using System.Collections.Generic;

using RalroTix.Logging;
using RalroTix.Resources.Xml;
using UnityEngine;

namespace RalroTix.Resources
{
	/// <summary>
	/// Finds assets by lookup name. A name is looked up, in this order, among the objects already
	/// loaded and kept, the assets described locally (AssetDescription), the assets of the bundle
	/// catalog (their bundle is downloaded from the asset server when first needed), and last the
	/// engine's own resources. Callbacks run at once when the asset is at hand, later when a bundle
	/// must be downloaded first.
	/// </summary>
	public class ResourceDatabase : IAssetBundleDatabase
	{
		private readonly string mAssetUrl;
		private readonly AssetDefinitionDatabase mDefinitions = new AssetDefinitionDatabase();
		private readonly Dictionary<string, KeptObject> mKept = new Dictionary<string, KeptObject>();
		private readonly Dictionary<string, SmartAssetBundle> mBundles = new Dictionary<string, SmartAssetBundle>();
		private readonly Dictionary<string, List<Action<SmartAssetBundle>>> mPendingBundles = new Dictionary<string, List<Action<SmartAssetBundle>>>();

		private class KeptObject
		{
			public UnityEngine.Object asset;
			public SmartAssetBundle bundle;
			public int references;
		}

		/// <summary>
		/// Bundles are downloaded from assetUrl + bundle name.
		/// </summary>
		public ResourceDatabase(string assetUrl)
		{
			mAssetUrl = assetUrl ?? string.Empty;
		}

		/// <summary>
		/// "http://host/path/file.png" gives "path/file.png"; a name without the prefix stays as it
		/// is.
		/// </summary>
		public static string stripHttpPrefix(string name)
		{
			if (name == null)
			{
				return null;
			}
			int scheme = name.IndexOf("://", StringComparison.Ordinal);
			if (scheme < 0 || !name.StartsWith("http", StringComparison.OrdinalIgnoreCase))
			{
				return name;
			}
			int path = name.IndexOf('/', scheme + 3);
			return path < 0 ? string.Empty : name.Substring(path + 1);
		}

		/// <summary>
		/// Adds an asset described locally, under its lookup name and each alias.
		/// </summary>
		public void addLocal(AssetDescription description)
		{
			mDefinitions.add(new LocalAssetDefinition(description, description.lookUpName()));
			if (description.aliases != null)
			{
				foreach (string alias in description.aliases)
				{
					mDefinitions.add(new LocalAssetDefinition(description, alias));
				}
			}
		}

		/// <summary>
		/// Adds the assets of every bundle of the catalog; bundles named in startupBundles are
		/// marked as startup bundles.
		/// </summary>
		public void addCatalog(CatalogDocument catalog, ICollection<string> startupBundles)
		{
			foreach (CatalogDocument.BundleEntry bundle in catalog.bundles)
			{
				foreach (AssetDefinition asset in bundle.assets)
				{
					asset.bundle = bundle.name;
					asset.version = bundle.version;
					asset.crc = bundle.crc;
					asset.bundleType = startupBundles.Contains(bundle.name) ? BundleType.STARTUP : BundleType.ON_DEMAND;
					mDefinitions.add(asset);
				}
			}
		}

		/// <summary>
		/// Calls loaded with the asset, or failed with the reason it could not be had. With keep,
		/// the asset stays loaded for later requests until releaseObject is called once per
		/// request.
		/// </summary>
		public void getAsset<T>(string name, Action<T> loaded, Action<string> failed, bool keep = true) where T : class
		{
			KeptObject kept;
			if (mKept.TryGetValue(name, out kept) && kept.asset is T)
			{
				if (keep)
				{
					++kept.references;
				}
				loaded.call(kept.asset as T);
				return;
			}

			AssetDefinition definition = mDefinitions.getDefinition(name, ReadDirection.ALL_DIRECTIONS, 1.0f, 0);
			var local = definition as LocalAssetDefinition;
			if (local != null && local.referencedAsset is T)
			{
				deliver(name, local.referencedAsset, null, keep, loaded, failed);
				return;
			}

			if (definition.bundle != null)
			{
				loadBundle(definition.bundle, definition.version, definition.crc,
					bundle => deliver(name, bundle.loadAsset(definition.asset, typeof(T)), bundle, keep, loaded, failed),
					failed);
				return;
			}

			deliver(name, UnityEngine.Resources.Load(name, typeof(T)), null, keep, loaded, failed);
		}

		private void deliver<T>(string name, UnityEngine.Object asset, SmartAssetBundle bundle, bool keep, Action<T> loaded, Action<string> failed) where T : class
		{
			T result = asset as T;
			if (result == null)
			{
				Log.xwarn("RESOURCES", "ResourceDatabase.getAsset<{0}>({1}): NOT FOUND", typeof(T).Name, name);
				failed.call("Asset not found: " + name);
				return;
			}
			if (keep)
			{
				KeptObject kept;
				if (!mKept.TryGetValue(name, out kept))
				{
					kept = new KeptObject { asset = asset, bundle = bundle };
					mKept[name] = kept;
				}
				++kept.references;
			}
			else if (bundle != null)
			{
				bundle.release();
			}
			loaded.call(result);
		}

		/// <summary>
		/// Gives back one request of a kept asset; the last one lets it (and its bundle) go.
		/// </summary>
		public void releaseObject(string name)
		{
			KeptObject kept;
			if (!mKept.TryGetValue(name, out kept))
			{
				return;
			}
			if (--kept.references > 0)
			{
				return;
			}
			mKept.Remove(name);
			if (kept.bundle != null)
			{
				kept.bundle.release();
			}
		}

		#region IAssetBundleDatabase

		private static string bundleKey(string assetBundleName, int version)
		{
			return assetBundleName + "#" + E.toString(version);
		}

		public bool isBundleLoaded(string assetBundleName, int version)
		{
			return mBundles.ContainsKey(bundleKey(assetBundleName, version));
		}

		public SmartAssetBundle getBundle(string assetBundleName, int version)
		{
			SmartAssetBundle bundle;
			return mBundles.TryGetValue(bundleKey(assetBundleName, version), out bundle) ? bundle : null;
		}

		/// <summary>
		/// Downloads the bundle once; requests made while it downloads wait for the same download.
		/// </summary>
		public void loadBundle(string assetBundleName, int version, uint crc, Action<SmartAssetBundle> callback, Action<string> error)
		{
			string key = bundleKey(assetBundleName, version);
			SmartAssetBundle bundle;
			if (mBundles.TryGetValue(key, out bundle))
			{
				callback.call(bundle);
				return;
			}
			List<Action<SmartAssetBundle>> waiting;
			if (mPendingBundles.TryGetValue(key, out waiting))
			{
				waiting.Add(callback);
				return;
			}
			waiting = new List<Action<SmartAssetBundle>> { callback };
			mPendingBundles[key] = waiting;
			AssetBundleLoader.load(mAssetUrl + assetBundleName, assetBundleName, version,
				loaded => {
					mPendingBundles.Remove(key);
					mBundles[key] = loaded;
					foreach (var each in waiting)
					{
						each.call(loaded);
					}
				},
				message => {
					mPendingBundles.Remove(key);
					error.call(message);
				});
		}

		public void removeBundle(string name, int version)
		{
			string key = bundleKey(name, version);
			SmartAssetBundle bundle;
			if (mBundles.TryGetValue(key, out bundle) && bundle.tryUnload())
			{
				mBundles.Remove(key);
			}
		}

		#endregion
	}
}
