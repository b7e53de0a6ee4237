using System;

using UnityEngine;

namespace RalroTix.Resources
{
	/// <summary>
	/// The kind of device the game runs on, and the asset bundle variant made for it. A desktop
	/// player is WINDOWS or OSX. An Android device counts as a phone when its screen is at least
	/// as elongated as 16:9 (tablets are 16:10 or squarer), and as HD from 1080 pixels on its
	/// shorter side; it gets the ETC variant, which every Android device can load. An iOS device is
	/// an iPad when its aspect ratio is 4:3.
	/// </summary>
	public static class PlatformIndicator
	{
		private const float PHONE_ASPECT = 1.7f;
		private const int HD_SHORT_SIDE = 1080;

		public static CurrentPlatform currentPlatform
		{
			get { return detect(); }
		}

		/// <summary>
		/// The bundle variant of currentPlatform (see CurrentPlatform: the two are matched by
		/// name, not by number).
		/// </summary>
		public static AssetBundlePlatform currentAssetBundlePlatform
		{
			get { return toAssetBundlePlatform(currentPlatform); }
		}

		public static bool isPhone()
		{
			string name = currentPlatform.ToString();
			return name.StartsWith("ANDROIDPHONE", StringComparison.Ordinal) || name.StartsWith("IPHONE", StringComparison.Ordinal);
		}

		internal static AssetBundlePlatform toAssetBundlePlatform(CurrentPlatform platform)
		{
			string name = platform.ToString();
			if (name.StartsWith("IPAD", StringComparison.Ordinal))
			{
				return AssetBundlePlatform.IPAD;
			}
			if (name.StartsWith("IPHONE", StringComparison.Ordinal))
			{
				return AssetBundlePlatform.IPHONE;
			}
			if (name.EndsWith("_SD", StringComparison.Ordinal) || name.EndsWith("_HD", StringComparison.Ordinal))
			{
				name = name.Substring(0, name.Length - 3);
			}
			AssetBundlePlatform result;
			return Enum.TryParse(name, out result) ? result : AssetBundlePlatform.UNKNOWN;
		}

		private static CurrentPlatform detect()
		{
			switch (Application.platform)
			{
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.WindowsEditor:
				return CurrentPlatform.WINDOWS;
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.OSXEditor:
				return CurrentPlatform.OSX;
			case RuntimePlatform.Android:
				bool phone = aspect() >= PHONE_ASPECT;
				bool hd = Mathf.Min(Screen.width, Screen.height) >= HD_SHORT_SIDE;
				if (phone)
				{
					return hd ? CurrentPlatform.ANDROIDPHONE_ETC_HD : CurrentPlatform.ANDROIDPHONE_ETC_SD;
				}
				return hd ? CurrentPlatform.ANDROIDTABLET_ETC_HD : CurrentPlatform.ANDROIDTABLET_ETC_SD;
			case RuntimePlatform.IPhonePlayer:
				if (aspect() < 1.4f)
				{
					return Screen.width >= 1536 || Screen.height >= 1536 ? CurrentPlatform.IPAD_RETINA : CurrentPlatform.IPAD;
				}
				return CurrentPlatform.IPHONE5;
			default:
				return CurrentPlatform.UNKNOWN;
			}
		}

		/// <summary>
		/// The longer screen side divided by the shorter.
		/// </summary>
		private static float aspect()
		{
			return (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Max(1, Mathf.Min(Screen.width, Screen.height));
		}
	}
}
