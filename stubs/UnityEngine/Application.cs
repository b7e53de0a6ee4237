// Stand-in for the engine (Unity): the application, the screen and the device it runs on.
using System;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		private static string sPersistentDataPath;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		public static int targetFrameRate { get; set; } = -1;

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// Where the game keeps its files: the setting UNITY_PERSISTENT_DATA_PATH, else a folder under the temp folder.
		public static string persistentDataPath
		{
			get
			{
				if (sPersistentDataPath == null)
				{
					string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
					sPersistentDataPath = string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "unity-player-data") : path;
				}
				Directory.CreateDirectory(sPersistentDataPath);
				return sPersistentDataPath;
			}
			set { sPersistentDataPath = value; }
		}

		// The player ends after the current frame (see PlayerLoop.hasQuit).
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.sQuitRequested = true;
		}

		// A player opens the browser; here the address is only logged.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void LoadLevelAdditive(string name)
		{
			Action build;
			if (PlayerLoop.scenes.TryGetValue(name, out build)) build();
			// A scene with no file: a blank root holding a blank object named like the scene.
			else Placeholder.create(name).transform.parent = Placeholder.create(name + " (scene)").transform;
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			LoadLevelAdditive(levelName);
			return new AsyncOperation { mIsDone = true };
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public class Screen
	{
		public static int width { get; set; } = 1024;

		public static int height { get; set; } = 768;

		public static float dpi { get; set; } = 160f;

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public class SystemInfo
	{
		private static string sDeviceUniqueIdentifier;

		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }

		public static string deviceModel { get { return Environment.MachineName; } }

		// Made once per data folder and kept there, as a device keeps its id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (sDeviceUniqueIdentifier == null)
				{
					string file = Path.Combine(Application.persistentDataPath, "device-id");
					if (File.Exists(file))
					{
						sDeviceUniqueIdentifier = File.ReadAllText(file).Trim();
					}
					else
					{
						sDeviceUniqueIdentifier = Guid.NewGuid().ToString("N");
						File.WriteAllText(file, sDeviceUniqueIdentifier);
					}
				}
				return sDeviceUniqueIdentifier;
			}
		}
	}
}
