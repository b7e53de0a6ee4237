// Stand-in for the game server: the zone and island data the client loads, goes home with and
// resynchronises with.
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.enums;
using com.alvoria.anno.zone;
using flash;

public partial class GameServer
{
	/// <summary>
	/// The zone's components (the zone data with the server's time) and the home island, once the
	/// client has entered the world.
	/// </summary>
	[Handles("GET_ZONE_DATA")]
	private VODynamicType getZoneData(Request request)
	{
		GetZoneMessageVO message = request.data<GetZoneMessageVO>();
		keepFigures();
		ZoneDataVO zoneData = (ZoneDataVO)mWorld.zone.Find(component => component is ZoneDataVO);
		zoneData.serverTicks = mWorld.serverTime;
		var zone = new CommandGetZoneAndIslandMessage
		{
			playerID = mWorld.player.id,
			avatar = new Vector<com.alvoria.anno.avatar.AvatarPartDefinitionVO>(mWorld.avatarParts),
			components = new Vector<ComponentVO>(mWorld.zone),
			island = islandMessage(mWorld.home, message != null ? message.listOfCachedMaps : null, mWorld.player.id),
		};
		return request.accept(zone);
	}

	[Handles("GET_ISLAND_DATA")]
	private VODynamicType getIslandData(Request request)
	{
		GetIslandMessageVO message = request.data<GetIslandMessageVO>();
		IslandEntry island = mWorld.island(message.islandId);
		if (island == null)
		{
			return request.refuse(ErrorCodes.ISLAND_NOT_FOUND);
		}
		return request.accept(islandMessage(island, message.listOfCachedMaps, mWorld.player.id));
	}

	[Handles("RETURN_HOME")]
	private VODynamicType returnHome(Request request)
	{
		GetIslandMessageVO message = request.data<GetIslandMessageVO>();
		return request.accept(islandMessage(mWorld.home, message != null ? message.listOfCachedMaps : null, mWorld.player.id));
	}

	/// <summary>
	/// A visit reaches only islands the world holds: the player's own and the other players' (a
	/// friend's, whose zone the client names by the friend's id); other zones (an NPC's) are not
	/// there.
	/// </summary>
	[Handles("VISIT_PLAYER")]
	[Handles("VISIT_NPC")]
	private VODynamicType visit(Request request)
	{
		GetIslandMessageVO message = request.data<GetIslandMessageVO>();
		OtherPlayer other = mWorld.others.FirstOrDefault(p => p.id == message.requestedZoneId);
		IslandEntry island = message.requestedZoneId == mWorld.player.id ? mWorld.island(message.islandId)
			: other != null ? other.islands.Find(i => i.id == message.islandId) : null;
		if (island == null)
		{
			return request.refuse(request.call.type == COMMAND.VISIT_PLAYER ? ErrorCodes.PLAYER_VISIT_ISLAND_DID_NOT_EXIST : ErrorCodes.ISLAND_NOT_FOUND);
		}
		return request.accept(islandMessage(island, message.listOfCachedMaps, message.requestedZoneId));
	}

	/// <summary>
	/// The island's components and map, in the zone of its owner; the map's IslandVO is left out
	/// when the client names it among the maps it keeps (IslandCache).
	/// </summary>
	private CommandGetIslandMessage islandMessage(IslandEntry island, Vector<string> cachedMaps, int zoneId)
	{
		bool cached = cachedMaps != null && cachedMaps.getInternalList().Contains(island.mapName);
		var message = new CommandGetIslandMessage
		{
			playerId = zoneId,
			islandId = island.id,
			islandXmlMapName = island.mapName,
			isoMap = island.isoMap,
			components = new Vector<ComponentVO>(island.components),
		};
		if (!cached)
		{
			message.islandVO = island.islandVO;
		}
		return message;
	}

	/// <summary>
	/// The client lost updates (or asks after REFRESH_COMPONENT_CONTROLLER): a full reset gets
	/// the whole zone and island, otherwise the components whose version differs from the states
	/// the client sent, and the entities it holds that are gone.
	/// </summary>
	[Handles("REINITIALIZE_COMPONENT_CONTROLLER")]
	private VODynamicType reinitializeComponentController(Request request)
	{
		ComponentControllerStateMessage states = request.data<ComponentControllerStateMessage>();
		IslandEntry island = mWorld.island(states.islandId) ?? mWorld.home;
		var message = new ReinitializeComponentControllerMessage
		{
			fullReinitialize = states.fullReset,
			ccVersion = mWorld.ccVersion,
			zoneID = mWorld.player.id,
			islandID = island.id,
			serverTime = mWorld.serverTime,
			zoneComponents = changedSince(mWorld.zone, states.fullReset ? null : states.zoneComponentStates),
			islandComponents = changedSince(island.components, states.fullReset ? null : states.islandComponentStates),
			deletedZoneComponentStates = removedSince(mWorld.zone, states.fullReset ? null : states.zoneComponentStates),
			deletedIslandComponentStates = removedSince(island.components, states.fullReset ? null : states.islandComponentStates),
		};
		if (states.fullReset)
		{
			message.island = island.islandVO;
			message.isoMap = island.isoMap;
		}
		return request.accept(message);
	}

	private static Vector<ComponentVO> changedSince(List<ComponentVO> components, Vector<ComponentState> states)
	{
		if (states == null)
		{
			return new Vector<ComponentVO>(components);
		}
		return new Vector<ComponentVO>(components.Where(c => !states.Any(s => s.entityId == c.entityNr && s.version == c.version)));
	}

	private static Vector<int> removedSince(List<ComponentVO> components, Vector<ComponentState> states)
	{
		if (states == null)
		{
			return new Vector<int>();
		}
		return new Vector<int>(states.Where(s => !components.Any(c => c.entityNr == s.entityId)).Select(s => s.entityId));
	}
}
