using System;

namespace flash.net
{
	/// <summary>
	/// HTTP method names.
	/// </summary>
	public static class URLRequestMethod
	{
		public const String GET = "GET";

		public const String POST = "POST";
	}
}
