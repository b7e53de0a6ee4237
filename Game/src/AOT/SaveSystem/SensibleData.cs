using System;

namespace AOT.SaveSystem
{
	/// <summary>
	/// The account's login data; stored encrypted.
	/// </summary>
	[Serializable]
	public class SensibleData
	{
		public string email = string.Empty;
		public string password = string.Empty;
		public string gisToken = string.Empty;
	}
}
