namespace com.alvoria.anno.communication
{
	/// <summary>
	/// Log categories of the server communication.
	/// </summary>
	public static class Logname
	{
		public const string SERVER = "SERVER";
	}
}
