/*
 * Holds string constants: four upper-case relation labels and two lower-case chat kinds; const
 * values are copied into calling code at compile time.
 */
namespace AOT.Chat
{
	public static class ChatType
	{
		public const string SELF = "SELF";

		public const string FRIEND = "FRIEND";

		public const string NO_FRIEND = "NO_FRIEND";

		public const string OTHER = "OTHER";

		public const string CHAT = "chat";

		public const string GROUP = "groupchat";
	}
}
