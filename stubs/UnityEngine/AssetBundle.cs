// Stand-in for the engine (Unity): an asset bundle, here a zip archive whose entries are the assets
// (text as TextAsset, PNG/JPEG images as Texture2D), found by name without extension.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		private Dictionary<string, byte[]> mEntries;

		private AssetBundle(Dictionary<string, byte[]> entries) { mEntries = entries; }

		/// The bundle in these bytes, or null when they are not one.
		internal static AssetBundle fromBytes(byte[] data)
		{
			try
			{
				Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						if (entry.FullName.EndsWith("/")) continue;
						MemoryStream content = new MemoryStream();
						using (Stream s = entry.Open()) s.CopyTo(content);
						entries[Path.GetFileNameWithoutExtension(entry.Name)] = content.ToArray();
					}
				}
				return new AssetBundle(entries);
			}
			catch (InvalidDataException)
			{
				return null;
			}
		}

		public Object Load(string name, Type type)
		{
			byte[] data;
			if (mEntries == null || !mEntries.TryGetValue(name, out data)) return null;
			Object asset = null;
			if (type.IsAssignableFrom(typeof(Texture2D)))
			{
				Texture2D texture = new Texture2D(2, 2);
				if (texture.LoadImage(data)) asset = texture;
			}
			if (asset == null && type.IsAssignableFrom(typeof(TextAsset))) asset = new TextAsset(data);
			if (asset != null) asset.name = name;
			return asset;
		}

		public void Unload(bool unloadAllLoadedObjects) { mEntries = null; }
	}
}
