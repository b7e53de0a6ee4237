/*
 * String constants for loader data formats; the alias makes String mean System.String here.
 */
namespace flash.net
{
	using String = System.String;

	public static class URLLoaderDataFormat
	{
		public const String BINARY = "binary";

		public const String TEXT = "text";

		public const String VARIABLES = "variables";
	}
}
