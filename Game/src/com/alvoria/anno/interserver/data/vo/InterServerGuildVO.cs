/*
 * Sealed guild object for inter-server data that tags itself with the GUILD component id on
 * construction and passes AMF3 encoding to its base.
 */
using flash.xml;
using flash.utils;
using flash.net;
using flash;
using flash.display;
using flash.events;
using FluorineFx.AMF3;
using com.alvoria.anno.components;
using com.alvoria.anno.guild;

namespace com.alvoria.anno.interserver.data.vo
{
    public sealed class InterServerGuildVO : BaseInterServerGuildVO
	{
		public InterServerGuildVO()
		{
			componentId = ComponentTypes.GUILD;
		}
		
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}
		
		public AnnoGuildMemberVO getGuildMember(player.PlayerVO playerVO)
		{
			
			// Linear scan that returns the first member whose friendVO.friendId equals the
			// player's playerID, or null when none matches.
			foreach (AnnoGuildMemberVO guildMemberVO in guildMemberVOs) 
			{
				if (guildMemberVO.friendVO.friendId == playerVO.playerID)
				{
					return guildMemberVO;
				}
			}
			return null;
		}
	}
}
