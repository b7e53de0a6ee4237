using System;
using System.Collections;

using RalroTix.Logging;
using UnityEngine;

namespace RalroTix.Resources
{
	/// <summary>
	/// Downloads asset bundles from the asset server, one coroutine per bundle, and reports on
	/// the static events: downloadStart when a download begins, downloadProgress (bundle name,
	/// 0 at the start and 1 at the end), then downloadSuccess with the byte count or
	/// downloadFailed. stopTaskProcessing drops every download still running; their callbacks
	/// are not called.
	/// </summary>
	public static class AssetBundleLoader
	{
		public static Event<string, float> downloadProgress;
		public static Event downloadStart;
		public static Event<int> downloadSuccess;
		public static Event downloadFailed;

		/// <summary>
		/// Raised by stopTaskProcessing; a download started before a stop ends silently.
		/// </summary>
		private static int sGeneration;

		public static void load(string url, string name, int version, Action<SmartAssetBundle> loaded, Action<string> failed)
		{
			E.startCoroutine(download(sGeneration, url, name, version, loaded, failed));
		}

		public static void stopTaskProcessing()
		{
			++sGeneration;
		}

		private static IEnumerator download(int generation, string url, string name, int version, Action<SmartAssetBundle> loaded, Action<string> failed)
		{
			downloadStart.fire();
			downloadProgress.fire(name, 0f);
			using (var www = new WWW(url))
			{
				yield return www;
				if (generation != sGeneration)
				{
					yield break;
				}
				AssetBundle bundle = www.error == null ? www.assetBundle : null;
				if (bundle == null)
				{
					string error = www.error ?? "not an asset bundle";
					Log.xerror("RESOURCES", "AssetBundleLoader.download({0}): {1}", url, error);
					downloadFailed.fire();
					failed.call(error);
					yield break;
				}
				downloadProgress.fire(name, 1f);
				downloadSuccess.fire(www.bytes.Length);
				loaded.call(new SmartAssetBundle(name, version, bundle));
			}
		}
	}
}
