using RalroTix.OnlineStorage;
using RalroTix.SaveSystem;

using UnityEngine;

namespace AOT.SaveSystem
{
	/// <summary>
	/// The device's save store: the player preferences, with encrypted values kept as the
	/// encrypted text under their key.
	/// </summary>
	public class DeviceStorage : ISaveSystem
	{
		public bool getBool(string key, bool defaultValue = false)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultValue;
		}

		public string getString(string key, string defaultValue = null)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
		}

		/// <summary>
		/// A value that does not decrypt reads as missing.
		/// </summary>
		public string getEncryptedString(string key, string defaultValue = null)
		{
			var encrypted = getString(key);
			var value = string.IsNullOrEmpty(encrypted) ? null : EncryptedPlayerPrefs.decrypt(encrypted);
			return value ?? defaultValue;
		}

		public void setEncryptedString(string key, string value)
		{
			PlayerPrefs.SetString(key, EncryptedPlayerPrefs.encrypt(value));
		}

		public int getInt(string key, int defaultValue = 0)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public float getFloat(string key, float defaultValue = 0)
		{
			return PlayerPrefs.GetFloat(key, defaultValue);
		}

		public void deleteEncryptedKey(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}

		public void deleteKey(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}

		public void save()
		{
			PlayerPrefs.Save();
		}
	}
}
