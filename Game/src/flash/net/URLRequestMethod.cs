/*
 * HTTP method names GET and POST as string constants.
 */
namespace flash.net
{
	using String = System.String;

	public static class URLRequestMethod
	{
		public const String GET = "GET";

		public const String POST = "POST";
	}
}
