// Stand-in for the game server: the player's services (dismissed notifications, the cheats of the
// cheat screen).
using System;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.cheat;
using com.alvoria.anno.enums;
using com.alvoria.anno.good;
using com.alvoria.anno.player;
using com.alvoria.anno.usernotification;

public partial class GameServer
{
	/// <summary>A dismissed notification leaves the zone.</summary>
	[Handles("DELETE_NOTIFICATION")]
	private VODynamicType deleteNotification(Request request)
	{
		int entityNr = request.data<DeleteUserNotificationMessageVO>().notificationEntityId;
		if (!mWorld.zone.Any(c => c.entityNr == entityNr && c is UserNotificationVO))
		{
			return request.refuse(ErrorCodes.ENTITY_ID_NOT_FOUND);
		}
		request.removeZoneComponent(entityNr);
		return request.accept();
	}

	/// <summary>
	/// The resource cheats of the cheat screen change the player's coins or rubies, or the goods
	/// of the island the client is on (all of them, or the one the cheat names), by the cheat's
	/// value (negative takes away, down to none); other cheats change nothing.
	/// </summary>
	[Handles("CHEAT_MESSAGE")]
	private VODynamicType applyCheat(Request request)
	{
		CheatEvent cheat = request.data<CheatEvent>();
		PlayerVO player = mWorld.zone.OfType<PlayerVO>().First();
		if (cheat.commandID == CheatCommands.GIVE_COINS)
		{
			player.coins = Math.Max(0, player.coins + cheat.value);
			request.setZoneComponent(player);
		}
		else if (cheat.commandID == CheatCommands.GIVE_RUBIES)
		{
			player.hardCurrency = (int)Math.Max(0, player.hardCurrency + cheat.value);
			request.setZoneComponent(player);
		}
		else if (cheat.commandID == CheatCommands.ADD_GOODS || cheat.commandID == CheatCommands.ADD_SINGLE_GOOD)
		{
			int only = cheat.commandID == CheatCommands.ADD_GOODS ? -1
				: (int?)mWorld.settings.Element("goods")?.Elements().FirstOrDefault(g => (string)g.Attribute("name") == cheat.valueString)?.Attribute("id") ?? 0;
			GoodsContainerVO goods = request.island.components.OfType<GoodsContainerVO>().First(g => g.parentEntityNr < 1);
			for (int id = 0; id < goods.goodsEntries.length; id++)
			{
				if (goods.goodsEntries[id] != null && (only < 0 || only == id))
				{
					goods.goodsEntries[id].amount = Math.Max(0, goods.goodsEntries[id].amount + cheat.value);
				}
			}
			request.setIslandComponent(goods);
		}
		return request.accept();
	}
}
