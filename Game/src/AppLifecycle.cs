/// <summary>
/// Names of the notifications about the application starting over or ending. A value must equal what the sender sends.
/// </summary>
public static class AppLifecycle
{
	public const string APP_ON_DESTROY = "APP_ON_DESTROY";
	public const string ON_APPLICATION_QUIT = "ON_APPLICATION_QUIT";
	public const string TEARDOWN = "TEARDOWN";
}
