/*
 * Key-value store with typed getters that fall back to caller-given defaults, a separate path for
 * encrypted strings, key deletion, and an explicit save.
 */
namespace RalroTix.SaveSystem
{
	public interface ISaveSystem
	{
		bool getBool(string key, bool defaultValue=false);
		
		string getString(string key, string defaultValue=null);

		string getEncryptedString(string key, string defaultValue=null);

		void setEncryptedString(string key, string value);

		int getInt(string key, int defaultValue=0);

		float getFloat(string key, float defaultValue=0);

		void deleteEncryptedKey(string key);

		void deleteKey(string key);

		void save();
	}
}
