/*
 * Finer device codes than AssetBundlePlatform: adds iPad retina and mini models, SD and HD
 * variants for every Android tablet and phone group, and separate iPhone models.
 */
namespace RalroTix.Resources
{
	public enum CurrentPlatform
	{
		/// <summary>
		/// Zero is UNKNOWN, the value an unset field holds.
		/// </summary>
		UNKNOWN						= 0,
	
		/** Desktop */
		WINDOWS						= 1,
		OSX							= 2,
	
		/** iPad */
		IPAD						= 3,
		IPAD_RETINA					= 4,
		IPAD_MINI					= 5,
	
		/** Androidtablets **/
		ANDROIDTABLET_NONE_SD		= 6,
		ANDROIDTABLET_ETC_SD		= 7,
		ANDROIDTABLET_PVRTC_SD		= 8,
		ANDROIDTABLET_DXT_SD		= 9,
		ANDROIDTABLET_ATC_SD		= 10,
		ANDROIDTABLET_NONE_HD		= 11,
		ANDROIDTABLET_ETC_HD		= 12,
		ANDROIDTABLET_PVRTC_HD		= 13,
		ANDROIDTABLET_DXT_HD		= 14,
		ANDROIDTABLET_ATC_HD		= 15,
	
		/** Androidphones **/
		ANDROIDPHONE_NONE_SD		= 16,
		ANDROIDPHONE_ETC_SD			= 17,
		ANDROIDPHONE_PVRTC_SD		= 18,
		ANDROIDPHONE_DXT_SD			= 19,
		ANDROIDPHONE_ATC_SD			= 20,
		ANDROIDPHONE_NONE_HD		= 21,
		ANDROIDPHONE_ETC_HD			= 22,
		ANDROIDPHONE_PVRTC_HD		= 23,
		ANDROIDPHONE_DXT_HD			= 24,
		ANDROIDPHONE_ATC_HD			= 25,

		/**** Iphone ****/

		IPHONE4						= 26,
		IPHONE5						= 27,
		IPHONE6						= 28,
		IPHONE6PLUS					= 29
	}
}
