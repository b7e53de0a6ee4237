using System;

namespace RalroTix.Resources
{
	/// <summary>
	/// How much larger than the artists' medium resolution the device's graphics are: 2 on HD
	/// and retina devices, else 1.
	/// </summary>
	public static class ScaleFactorIndicator
	{
		public static float scaleFactor
		{
			get
			{
				string name = PlatformIndicator.currentPlatform.ToString();
				bool hd = name.EndsWith("_HD", StringComparison.Ordinal) || name == "IPAD_RETINA"
					|| name == "IPHONE5" || name == "IPHONE6" || name == "IPHONE6PLUS" || name == "IPHONE4";
				return hd ? 2f : 1f;
			}
		}
	}
}
