using System;
using System.Text;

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
			StringBuilder sb = new StringBuilder();
			KeysEnumerator<string> keys = GetForInEnumerator(this);
			while (keys.MoveNext())
			{
				if (sb.Length > 0)
				{
					sb.Append('&');
				}
				sb.Append(Uri.EscapeDataString(keys.Current)).Append('=').Append(Uri.EscapeDataString(String(this[keys.Current])));
			}
			return sb.ToString();
		}
	}
}
