/*
 * Implements the save-system interface on top of cloud state by forwarding each call to the static
 * PlatformOnlineStorageBinding. The constructor makes sure that shared cloud object exists, so
 * every instance reads and writes the same data. Writes stay in memory until save() is called,
 * which starts a synchronization.
 */
using System.Collections.Generic;

using RalroTix;
using RalroTix.Resources;
using RalroTix.SaveSystem;



namespace RalroTix.OnlineStorage {
	public class OnlineStorageBinding : ISaveSystem {
		
		/// <summary>
		/// initialize creates the cloud object only when none is set, so constructing more bindings
		/// reuses the existing one.
		/// </summary>
		public OnlineStorageBinding() {
			PlatformOnlineStorageBinding.initialize();
		}

		public List<object> allKeys () {
			return PlatformOnlineStorageBinding.allKeys();
		}
		
		public bool hasKey ( string key ) {
			return PlatformOnlineStorageBinding.hasKey ( key );
		}
		
		public string stringForKey ( string key ) {
			return PlatformOnlineStorageBinding.stringForKey ( key );
		}

		public void removeAll () {
			PlatformOnlineStorageBinding.removeAll ();
		}

		public void setString ( string aString, string aKey ) {
			// The key and the value are both logged as given.
			UnityEngine.Debug.Log ( "set string onlinestorage " + aKey + " " + aString );
			PlatformOnlineStorageBinding.setString ( aString, aKey );
		}
		
		/// <summary>
		/// The stored number is read back as a float, so a double written with setDouble loses
		/// precision on the way back.
		/// </summary>
		public float doubleForKey ( string aKey ) {
			return PlatformOnlineStorageBinding.doubleForKey ( aKey );
		}
		
		public void setDouble ( double value, string aKey ) {
			PlatformOnlineStorageBinding.setDouble ( value, aKey );
		}
		
		public int intForKey ( string aKey ) {
			return PlatformOnlineStorageBinding.intForKey ( aKey );
		}
		
		public void setInt ( int value, string aKey ) {
			PlatformOnlineStorageBinding.setInt ( value, aKey );
		}
		
		public bool boolForKey ( string aKey ) {
			return PlatformOnlineStorageBinding.boolForKey ( aKey );
		}
		
		public void setBool ( bool value, string aKey ) {
			PlatformOnlineStorageBinding.setBool ( value, aKey );
		}

		public void setEncryptedString( string key, string value ) {
			PlatformOnlineStorageBinding.setEncryptedString ( key, value );
		}
		
		/// <summary>
		/// Returns boolForKey directly, which gives false for a missing key.
		/// </summary>
		public bool getBool ( string key, bool defaultValue = false ) {
			return boolForKey ( key );
		}
		
		/// <summary>
		/// Returns stringForKey directly, which gives null for a missing key or a non-string value.
		/// </summary>
		public string getString ( string key, string defaultValue = null ) {
			return stringForKey ( key );
		}
		
		/// <summary>
		/// Unlike the other getters, this one hands defaultValue on to the binding, which returns
		/// it when the stored string is missing or empty.
		/// </summary>
		public string getEncryptedString ( string key, string defaultValue = null ) {
			return PlatformOnlineStorageBinding.getEncryptedString ( key, defaultValue );
		}
		
		/// <summary>
		/// Returns intForKey directly, which gives 0 for a missing key.
		/// </summary>
		public int getInt ( string key, int defaultValue = 0 ) {
			return intForKey ( key );
		}
		
		public float getFloat ( string key, float defaultValue = 0 ) {
			return doubleForKey ( key );
		}

		public void deleteEncryptedKey ( string key ) {
			PlatformOnlineStorageBinding.removeObjectForEncryptedKey(key);
		}
		
		public void deleteKey ( string key ) {
			PlatformOnlineStorageBinding.removeObjectForKey(key);
		}

		/// <summary>
		/// Starts an asynchronous synchronize. It only uploads or loads when the user is signed in
		/// and the first load has completed.
		/// </summary>
		public void save() {
			PlatformOnlineStorageBinding.save ();
		}

		public bool isCloudAvailable() {
			return PlatformOnlineStorageBinding.isCloudAvailable ();
		}
	}

}
