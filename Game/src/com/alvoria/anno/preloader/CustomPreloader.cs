/*
 * Static settings and hooks for a loading screen; every method body is empty, so calls change
 * nothing.
 */
using System;

namespace com.alvoria.anno.preloader {
	public class CustomPreloader
	{
		/// <summary>
		/// No code here assigns these fields, so they keep their defaults, false and null, unless
		/// set elsewhere.
		/// </summary>
		public static bool RETRY_WITH_HASHED;
		public static flash.Array STATIC_FILES_URL_LIST;
		public static bool USE_EXTERNAL_SERVER;
		public static string BIG_BROTHER_URL;
		public static bool USE_BIG_BROTHER;
		public static string USER_LANGUAGE;
		public static bool mPreLoaderActive;
		public static bool mLocaTextLoaded;

		public static bool MULTILANGUAGE_ENABLED;
		
		/// <summary>
		/// The one field with an initial value.
		/// </summary>
		public static string GAME_STATE = "game";
		
		public CustomPreloader ()
		{
		}
		
		public static void setPreloadingScreenInvisible ()
		{
		}
		
		public static void setExternalProgress (double _percent)
		{
		}
		
		public static void locaTextLoaded (flash.Vector<string> _loadingScreenProgressionTextArray, flash.Vector<string> _loadingScreenHintTextArray)
		{
		}
		
		public static void disablePreloadingScreen ()
		{
		}
	}

}
