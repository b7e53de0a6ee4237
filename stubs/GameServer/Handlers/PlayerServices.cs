// Stand-in for the game server: the player's services (dismissed notifications, the cheats of the
// cheat screen and the island layout it gets and uses).
using System;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.cheat;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.good;
using com.alvoria.anno.integration;
using com.alvoria.anno.notification;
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
	/// The resource cheats of the cheat screen change the player's coins, rubies or experience,
	/// or the goods of the island the client is on (all of them, or the one the cheat names), by
	/// the cheat's value (negative takes away, down to none); a layout (GET_LAYOUT's text)
	/// replaces the buildings of the island the client is on; other cheats change nothing.
	/// </summary>
	[Handles("CHEAT_MESSAGE")]
	private VODynamicType applyCheat(Request request)
	{
		CheatEvent cheat = request.data<CheatEvent>();
		PlayerVO player = playerVO;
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
		else if (cheat.commandID == CheatCommands.GIVE_EXP)
		{
			gainExperience(request, (int)cheat.value);
		}
		else if (cheat.commandID == CheatCommands.ADD_GOODS || cheat.commandID == CheatCommands.ADD_SINGLE_GOOD)
		{
			int only = cheat.commandID == CheatCommands.ADD_GOODS ? -1
				: (int?)mWorld.settings.Element("goods")?.Elements().FirstOrDefault(g => (string)g.Attribute("name") == cheat.valueString)?.Attribute("id") ?? 0;
			GoodsContainerVO goods = request.islandGoods;
			for (int id = 0; id < goods.goodsEntries.length; id++)
			{
				if (goods.goodsEntries[id] != null && (only < 0 || only == id))
				{
					goods.goodsEntries[id].amount = Math.Max(0, goods.goodsEntries[id].amount + cheat.value);
				}
			}
			request.setIslandComponent(goods);
		}
		else if (cheat.commandID == CheatCommands.USE_LAYOUT)
		{
			foreach (BuildingVO building in request.island.components.OfType<BuildingVO>().ToList())
			{
				request.removeIslandComponent(building.entityNr);
			}
			foreach (string[] entry in cheat.valueString.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(b => b.Split(',')))
			{
				int id = int.Parse(entry[0]);
				request.setIslandComponent(new BuildingVO
				{
					entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.BUILDING, buildingDefinitionID = id,
					gridPos = int.Parse(entry[1]), variationAndAutoMerge = int.Parse(entry[2]),
					upkeep = buildingDefinitions().First(d => d.id == id).upkeep,
				});
			}
		}
		return request.accept();
	}

	/// <summary>
	/// The cheat screen's GET_LAYOUT: the buildings of the island the client is on, as
	/// "definition,grid,variation" separated by ";", in a ZONE_LAYOUT message; other inspections
	/// find nothing.
	/// </summary>
	[Handles("INSPECT_MESSAGE")]
	private VODynamicType inspect(Request request)
	{
		if (request.data<InspectEvent>().commandID != InspectCommands.GET_LAYOUT)
		{
			return request.accept();
		}
		string layout = string.Join(";", request.island.components.OfType<BuildingVO>()
			.Select(b => b.buildingDefinitionID + "," + b.gridPos + "," + b.variationAndAutoMerge));
		request.notify(ServerToClientNotification.ZONE_LAYOUT, new StringVO { value = layout });
		return request.accept();
	}
}
