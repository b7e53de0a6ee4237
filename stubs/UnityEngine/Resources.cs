// Stand-in for the engine (Unity): resources loaded from a folder on disk, and text assets.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Resources
	{
		private static string sFolder;

		/// The resources folder: the setting UNITY_RESOURCES_PATH, else "Resources" in the working folder.
		public static string folder
		{
			get
			{
				if (sFolder == null)
				{
					string path = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
					sFolder = string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "Resources") : path;
				}
				return sFolder;
			}
			set { sFolder = value; }
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// As in the engine, the path has no extension: "a/b" finds a/b.txt, a/b.xml, a/b.bytes ...
		// A ScriptableObject asset is its serialized fields as JSON (see JsonUtility); a prefab
		// with no file is a blank placeholder (see Placeholder).
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = findFile(path);
			if (file == null) return Placeholder.prefab(path, systemTypeInstance);
			Object asset;
			if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance)) asset = (Object)JsonUtility.FromJson(File.ReadAllText(file), systemTypeInstance);
			else if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) asset = new TextAsset(File.ReadAllBytes(file));
			else return null;
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		private static string findFile(string path)
		{
			string full = Path.Combine(folder, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full);
			string stem = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string candidate in Directory.GetFiles(dir))
			{
				if (Path.GetFileNameWithoutExtension(candidate) == stem) return candidate;
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			if (assetToUnload is TextAsset text) text.mBytes = null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { mIsDone = true }; }
	}

	public class TextAsset : Object
	{
		internal byte[] mBytes;

		internal TextAsset(byte[] bytes) { mBytes = bytes; }

		public byte[] bytes { get { return mBytes; } }

		public string text
		{
			get
			{
				if (mBytes == null) return null;
				// A byte order mark is not part of the text.
				return new StreamReader(new MemoryStream(mBytes), Encoding.UTF8, true).ReadToEnd();
			}
		}

		public override string ToString() { return text; }
	}
}
