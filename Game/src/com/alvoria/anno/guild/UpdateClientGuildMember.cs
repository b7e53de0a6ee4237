namespace com.alvoria.anno.guild
{
	/// <summary>
	/// A change of one member of the player's guild, sent by the server; all members are inherited.
	/// </summary>
	public class UpdateClientGuildMember : BaseUpdateClientGuildMember
	{
		public UpdateClientGuildMember()
		{
		}
	}
}
