/*
 * Lists four chat channel kinds: GLOBAL, HELP, GUILD and WHISPER, numbered 0 to 3.
 */
namespace AOT.Chat
{
	public enum ChannelState
	{
		GLOBAL,
		HELP,
		GUILD,
		WHISPER
	}
}
