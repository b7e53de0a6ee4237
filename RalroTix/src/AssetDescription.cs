/*
 * Describes one Unity asset as a ScriptableObject: which device families it targets, the name it
 * is looked up by, optional aliases, and an optional read direction and scale. ReferencedPlatforms
 * expands each device flag into its concrete platform values. isForPlatform maps a platform back
 * to its flag and logs an error for any value it does not list. fitsDirection accepts any
 * direction unless a specific one was set. check reports whether the asset reference and the
 * aliases are usable.
 */
using UnityEngine;
using System.Collections.Generic;
using RalroTix;
using RalroTix.Resources;

[System.Serializable]
public class AssetDescription : ScriptableObject
{
	public bool iPad;
	public bool iPhone;
	public bool pc;
	public bool androidTablet;
	public bool androidPhone;

	public string lookUp;
	public string[] aliases;
	
	[HideInInspector]
	public bool scaleFactorSpecified;
	
	[HideInInspector]
	public bool readDirectionSpecified;
	
	[HideInInspector]
	public ReadDirection readDirection;
	
	public Object asset;
	
	[HideInInspector]
	public float scaleFactor = 1.0f;

	public bool isReadDirectionSpecified {
		get {
			// An ALL_DIRECTIONS value counts as unspecified even when the flag is set, so
			// fitsDirection then accepts every direction.
			return readDirectionSpecified && readDirection != ReadDirection.ALL_DIRECTIONS;
		}
	}
	
	public IEnumerable<AssetBundlePlatform> ReferencedPlatforms
	{
		get {
			if (iPad)
				yield return AssetBundlePlatform.IPAD;
			
			if (iPhone)
				yield return AssetBundlePlatform.IPHONE;
			
			// The single pc flag stands for both WINDOWS and OSX.
			if (pc) {
				yield return AssetBundlePlatform.WINDOWS;
				yield return AssetBundlePlatform.OSX;
			}
			
			// Each Android flag yields all five of its suffixed variants, matching the grouped
			// cases in isForPlatform.
			if (androidTablet) {
				yield return AssetBundlePlatform.ANDROIDTABLET_NONE;
				yield return AssetBundlePlatform.ANDROIDTABLET_ETC;
				yield return AssetBundlePlatform.ANDROIDTABLET_PVRTC;
				yield return AssetBundlePlatform.ANDROIDTABLET_DXT;
				yield return AssetBundlePlatform.ANDROIDTABLET_ATC;
			}
			
			if (androidPhone) {
				yield return AssetBundlePlatform.ANDROIDPHONE_NONE;
				yield return AssetBundlePlatform.ANDROIDPHONE_ETC;
				yield return AssetBundlePlatform.ANDROIDPHONE_PVRTC;
				yield return AssetBundlePlatform.ANDROIDPHONE_DXT;
				yield return AssetBundlePlatform.ANDROIDPHONE_ATC;
			}
		}
	}

	public bool isForPlatform (AssetBundlePlatform platform)
	{
		switch (platform) {
			case AssetBundlePlatform.ANDROIDTABLET_NONE:
			case AssetBundlePlatform.ANDROIDTABLET_ETC:
			case AssetBundlePlatform.ANDROIDTABLET_PVRTC:
			case AssetBundlePlatform.ANDROIDTABLET_DXT:
			case AssetBundlePlatform.ANDROIDTABLET_ATC: 
				return androidTablet;
			case AssetBundlePlatform.ANDROIDPHONE_NONE:
			case AssetBundlePlatform.ANDROIDPHONE_ETC:
			case AssetBundlePlatform.ANDROIDPHONE_PVRTC:
			case AssetBundlePlatform.ANDROIDPHONE_DXT:
			case AssetBundlePlatform.ANDROIDPHONE_ATC: 
				return androidPhone;
			case AssetBundlePlatform.IPHONE:
				return iPhone;
			case AssetBundlePlatform.IPAD: 
				return iPad;
			case AssetBundlePlatform.WINDOWS:
			case AssetBundlePlatform.OSX:
				return pc;
			default:
				Debug.LogError("Tried to get asset for platform " + platform + " which is not supported in the AssetDescription!");
				return false;
		}
	}

	public bool fitsDirection (ReadDirection direction)
	{
		if (!isReadDirectionSpecified)
			return true;
		return readDirection == direction;
	}
	
	public string lookUpName() {
		// Falls back to the object's own name when lookUp is null or empty.
		return string.IsNullOrEmpty(lookUp) ? base.name : lookUp;
	}
	
	public bool check() {

		// ReferenceEquals skips Unity's overloaded == operator, so only a truly null reference
		// fails here.
		if (object.ReferenceEquals (asset, null))
			return false;

		if (object.ReferenceEquals (aliases, null)) {
			Debug.LogError (string.Format ("Assetdescription {0} as null aliases", name));

			return true;
		}

		// A single null or empty alias makes the whole description fail the check.
		foreach (var alias in aliases) {
			if (alias.isNullOrEmpty()) {
				Debug.LogError (string.Format ("Assetdescription {0} as invalid aliases", name));
				
				return false;
			}
		}

		return true;
	}
}
