using System.Collections.Specialized;
using RalroTix.Http;

namespace flash.net
{
	/// <summary>
	/// Name/value pairs sent with a URLRequest, written as "a=1&amp;b=2" with each part
	/// URL-encoded. The named properties are the ones the game sends.
	/// </summary>
	public class URLVariables : Object
	{
		public object zoneID
		{
			get { return this["zoneID"]; }
			set { this["zoneID"] = value; }
		}
		public object DSOAUTHTOKEN
		{
			get { return this["DSOAUTHTOKEN"]; }
			set { this["DSOAUTHTOKEN"] = value; }
		}
		public object DSOAUTHUSER
		{
			get { return this["DSOAUTHUSER"]; }
			set { this["DSOAUTHUSER"] = value; }
		}

		public override string toString()
		{
			NameValueCollection pairs = new NameValueCollection();
			KeysEnumerator<string> keys = GetForInEnumerator(this);
			while (keys.MoveNext())
			{
				pairs.Add(keys.Current, String(this[keys.Current]));
			}
			return pairs.urlEncode();
		}
	}
}
