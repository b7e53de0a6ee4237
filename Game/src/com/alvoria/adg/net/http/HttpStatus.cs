namespace com.alvoria.adg.net.http
{
	/// <summary>
	/// HTTP status codes the lookup service (BigBrotherMessage) answers with.
	/// </summary>
	public static class HttpStatus
	{
		public const int ACCEPTED = 202;
		public const int FORBIDDEN = 403;
		public const int NOT_FOUND = 404;
		public const int METHOD_NOT_ALLOWED = 405;
		public const int SERVICE_UNAVAILABLE = 503;
	}
}
