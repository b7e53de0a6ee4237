/*
 * A static facade over a single GoogleCloudState held in sCloud. While sCloud is null, every call
 * is a no-op or returns an empty list, false, null or 0. setGoogleCloud can install a different
 * instance, and initialize creates one only when none is set. Typed getters convert or unbox the
 * stored objects. Encrypted strings are encrypted with EncryptedPlayerPrefs and stored as ordinary
 * strings under the given key.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using RalroTix;
using RalroTix.SaveSystem;
using RalroTix.Resources;


namespace RalroTix.OnlineStorage {
	/// <summary>
	/// NOTE: Wraps @GoogleCloudState so it can be mocked by unit tests.
	/// </summary>
	static internal class PlatformOnlineStorageBinding {
		
		static private GoogleCloudState sCloud;

		static internal void initialize() {
			if ( sCloud == null )
				setGoogleCloud( new GoogleCloudState() );
		}

		static public void setGoogleCloud( GoogleCloudState cloud ) {
			sCloud = cloud;
		}

		static internal List<object> allKeys() {
			if (sCloud != null)
				return sCloud.allKeys ();
			return new List<object>();
		}

		static internal bool hasKey( string key ) {
			if (sCloud != null)
				return sCloud.hasKey ( key );
			return false;
		}

		static internal string stringForKey ( string key ) {
			return getValue( key ) as string;
		}

		static internal void removeAll () {
			if (sCloud != null)
				sCloud.removeAll ();
		}

		static internal void setString ( string aString, string aKey ) {
			setValue ( aString, aKey );
		}

		static internal float doubleForKey ( string aKey ) {
			object value = getValue( aKey );
			// Convert.ToSingle accepts any IConvertible number, including doubles produced by JSON
			// decoding.
			return value != null ? Convert.ToSingle ( value ) : 0;
		}

		static internal void setDouble ( double value, string aKey ) {
			setValue ( value, aKey );
		}

		static internal int intForKey ( string aKey ) {
			object value = getValue( aKey );
			// This is a direct unbox, so it throws InvalidCastException unless the stored object
			// is a boxed int.
			return value != null ? (int)value : 0;
		}

		static internal void setInt ( int value, string aKey ) {
			setValue ( value, aKey );
		}

		static internal bool boolForKey ( string aKey ) {
			object value = getValue( aKey );
			// This is a direct unbox, so it throws unless the stored object is a boxed bool.
			return value != null ? (bool)value : false;
		}

		static public void setBool ( bool value, string aKey ) {
			setValue ( value, aKey );
		}

		static public void setEncryptedString( string key, string value ) {
			// The parameter order is key then value here, but value then key in setString.
			setString ( EncryptedPlayerPrefs.encrypt ( value ), key );
		}

		static public string getEncryptedString ( this string key, string defaultValue = null ) {
			string encrypted = stringForKey ( key );

			// A missing, null or empty stored value returns defaultValue without trying to
			// decrypt.
			return !encrypted.isNullOrEmpty() ? EncryptedPlayerPrefs.decrypt ( encrypted ) : defaultValue;
		}

		static internal bool isCloudAvailable () {
			if (sCloud != null)
				return sCloud.isCloudAvailable ();
			return false;
		}

		static internal void removeObjectForKey ( string key ) {
			if ( sCloud != null )
				sCloud.removeValue ( key );
		}

		static internal void removeObjectForEncryptedKey ( string key ) {
			// Encrypted entries share the plain key space, so this removes the same entry as
			// removeObjectForKey.
			removeObjectForKey ( key );
		}

		static internal void save () {
			if (sCloud != null)
				sCloud.synchronize ();
		}

		/// private

		static private void setValue ( object value, string key ) {
			if (sCloud != null)
				sCloud.setValue ( value, key );
		}

		static private object getValue ( string key ) {
			if (sCloud != null)
				return sCloud.getValue ( key );
			return null;
		}
	}

}
