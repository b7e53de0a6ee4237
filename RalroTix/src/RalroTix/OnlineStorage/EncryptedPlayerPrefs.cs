using System;
using System.Text;

using RalroTix.Resources;

namespace RalroTix.OnlineStorage {
	/// <summary>
	/// Turns a value into the text stored for it under an encrypted key, and back: the value's
	/// UTF-8 bytes encrypted with the project's AES, as base64.
	/// </summary>
	static public class EncryptedPlayerPrefs {
		static public string encrypt(string value) {
			return Convert.ToBase64String(AES.encryptBytes(Encoding.UTF8.GetBytes(value ?? string.Empty)));
		}

		/// <summary>
		/// Null when the text is not base64 or does not decrypt.
		/// </summary>
		static public string decrypt(string encrypted) {
			try {
				return Encoding.UTF8.GetString(AES.decryptBytes(Convert.FromBase64String(encrypted)));
			} catch (Exception) {
				return null;
			}
		}
	}
}
