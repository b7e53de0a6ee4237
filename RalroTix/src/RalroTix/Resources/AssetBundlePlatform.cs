/*
 * Explicit codes for asset bundle targets: desktop, iPad, iPhone, and Android tablets and phones
 * each split into NONE, ETC, PVRTC, DXT and ATC variants.
 */
namespace RalroTix.Resources
{
	public enum AssetBundlePlatform
	{
		/// <summary>
		/// UNKNOWN is zero, so an unset field reads as UNKNOWN.
		/// </summary>
		UNKNOWN						= 0,
	
		/** Desktop */
		WINDOWS						= 1,
		OSX							= 2,
	
		/** iPad */
		IPAD						= 3,
	
		/** Androidtablets */
		ANDROIDTABLET_NONE 			= 4,
		ANDROIDTABLET_ETC 			= 5,
		ANDROIDTABLET_PVRTC			= 6,
		ANDROIDTABLET_DXT		    = 7,
		ANDROIDTABLET_ATC			= 8,
		
		/** Androidphones */
		ANDROIDPHONE_NONE			= 9,
		ANDROIDPHONE_ETC			= 10,
		ANDROIDPHONE_PVRTC			= 11,
		ANDROIDPHONE_DXT			= 12,
		ANDROIDPHONE_ATC			= 13,
	
		/** Iphone */
		IPHONE						= 14,
	}
}
