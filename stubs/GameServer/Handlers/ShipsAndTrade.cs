// Stand-in for the game server: item production, ships' routes, sector exploration and trade.
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.components;
using com.alvoria.anno.entity;
using com.alvoria.anno.enums;
using com.alvoria.anno.integration;
using com.alvoria.anno.interserver.data.vo;
using com.alvoria.anno.item;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.map;
using com.alvoria.anno.notification;
using com.alvoria.anno.production;
using com.alvoria.anno.ship;
using com.alvoria.anno.task;
using com.alvoria.anno.trade;
using flash;

public partial class World
{
	/// <summary>The offers of the market, the player's own (CREATE_TRADE) and other players'.</summary>
	public readonly List<TradeInfoVO> trades = new List<TradeInfoVO>();
}

/// <summary>
/// Each order is recorded where the client reads it back: productions, routes, tasks and sectors
/// as components of the zone or island, offers in the world's market. Times come from the
/// definitions of world.xml's settings and a trading ship's speed; nothing else of the game's
/// rules is worked out here.
/// </summary>
public partial class GameServer
{
	// ---- item production (ships are items the shipyard makes) ----

	[Handles("PRODUCE_ITEM")]
	private VODynamicType produceItem(Request request)
	{
		ChangeProductionMessageVO message = request.data<ChangeProductionMessageVO>();
		if (productionOf(request, message.entityId) != null)
		{
			return request.refuse(ErrorCodes.PRODUCTION_FACILITY_IS_BUSY);
		}
		ProductionItemVO item = productionItem(message.order);
		var production = new ItemProductionVO
		{
			entityNr = mWorld.newEntityNr(),
			parentEntityNr = message.entityId,
			componentId = ComponentTypes.ITEM_PRODUCTION,
			itemProductionOrderVO = message.order,
			startTime = mWorld.serverTime,
		};
		production.finishTime = production.startTime + (item != null ? item.productionTime * message.order.amount : 0);
		request.setIslandComponent(production);
		if (item != null)
		{
			pay(request, new com.alvoria.anno.cost.CostContainerVO().addAll(item.costs, message.order.amount));
		}
		return request.accept();
	}

	[Handles("PRODUCE_ITEM_STOP")]
	private VODynamicType stopProduction(Request request)
	{
		ItemProductionVO production = productionOf(request, request.data<ChangeProductionMessageVO>().entityId);
		if (production == null)
		{
			return request.refuse(ErrorCodes.PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS);
		}
		request.removeIslandComponent(production.entityNr);
		return request.accept();
	}

	/// <summary>Finished at once for the instant finish price of the items not made yet: the ordered items wait to be collected.</summary>
	[Handles("PRODUCE_ITEM_BUY")]
	private VODynamicType buyProduction(Request request)
	{
		ItemProductionVO production = productionOf(request, request.data<ChangeProductionMessageVO>().entityId);
		if (production == null)
		{
			return request.refuse(ErrorCodes.PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS);
		}
		ProductionItemVO item = productionItem(production.itemProductionOrderVO);
		if (item != null)
		{
			int made = item.productionTime > 0 ? (int)((mWorld.serverTime - production.startTime) / item.productionTime) : 0;
			pay(request, rubies(item.instantFinishCost * System.Math.Max(0, production.itemProductionOrderVO.amount - made)));
		}
		production.finishTime = mWorld.serverTime;
		production.pendingCollection = production.itemProductionOrderVO.amount;
		request.setIslandComponent(production);
		return request.accept();
	}

	/// <summary>The waiting items go into the player's inventory and the building is free again.</summary>
	[Handles("MANUALLY_COLLECT_PRODUCED_ITEM")]
	private VODynamicType collectProduction(Request request)
	{
		ItemProductionVO production = productionOf(request, request.data<IntegerVO>().value);
		ProductionItemVO item = production != null ? productionItem(production.itemProductionOrderVO) : null;
		if (item == null || production.pendingCollection <= 0)
		{
			return request.refuse(ErrorCodes.PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS);
		}
		for (int i = 0; i < production.pendingCollection; i++)
		{
			request.setZoneComponent(new ItemVO { entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.ITEM, data = item.itemDescription.data, creationTime = mWorld.serverTime });
		}
		request.removeIslandComponent(production.entityNr);
		return request.accept();
	}

	private static ItemProductionVO productionOf(Request request, int buildingEntityNr)
	{
		return request.island.components.OfType<ItemProductionVO>().FirstOrDefault(p => p.parentEntityNr == buildingEntityNr);
	}

	private ProductionItemVO productionItem(ItemProductionOrderVO order)
	{
		return VoXml.readAll<ProductionConfigurationVO>(mWorld.settings.Element("productionConfigurations"))
			.Where(config => config.productionFacilityName == order.productionFacilityName)
			.SelectMany(config => config.productionItems.getInternalList())
			.FirstOrDefault(item => item.id == order.productionItemID);
	}

	// ---- sectors ----

	[Handles("SECTOR_EXPLORE")]
	private VODynamicType exploreSector(Request request)
	{
		SectorVO sector = sectorOf(request);
		if (sector == null || sector.status != SectorStatus.NOT_DISCOVERED)
		{
			return request.refuse(sector == null ? ErrorCodes.ENTITY_ID_NOT_FOUND : ErrorCodes.SECTOR_DISCOVERY_IN_PROGRESS);
		}
		sector.status = SectorStatus.DISCOVERY_IN_PROGRESS;
		double now = mWorld.serverTime;
		request.setZoneComponent(new TaskExploreSectorVO
		{
			entityNr = mWorld.newEntityNr(),
			componentId = ComponentTypes.TASK,
			sectorId = sector.id,
			islandId = request.island.id,
			processing = TaskProcessing.RUNNING,
			exploreState = GenericTaskState.PROGRESS,
			stateStartTime = now,
			stateDuration = sector.baseExplorationTime,
			totalStartTime = now,
			totalEndTime = now + sector.baseExplorationTime,
		});
		request.setIslandComponent(sector);
		pay(request, sector.explorationCost);
		return request.accept();
	}

	[Handles("SECTOR_INSTANT_BUY")]
	private VODynamicType buySector(Request request)
	{
		SectorVO sector = sectorOf(request);
		if (sector == null || sector.status == SectorStatus.DISCOVERED)
		{
			return request.refuse(sector == null ? ErrorCodes.ENTITY_ID_NOT_FOUND : ErrorCodes.SECTOR_ALREADY_DISCOVERED);
		}
		sector.status = SectorStatus.DISCOVERED;
		foreach (TaskExploreSectorVO task in mWorld.zone.OfType<TaskExploreSectorVO>().Where(t => t.sectorId == sector.id).ToList())
		{
			request.removeZoneComponent(task.entityNr);
		}
		request.setIslandComponent(sector);
		pay(request, rubies(sector.instantBuyCost));
		return request.accept();
	}

	private static SectorVO sectorOf(Request request)
	{
		int id = request.data<IntegerVO>().value;
		return request.island.components.OfType<SectorVO>().FirstOrDefault(s => s.id == id);
	}

	// ---- transfer routes ----

	/// <summary>
	/// The route, its two islands with the goods loaded at each, and the ship's task on it. A ship
	/// the player does not have is refused.
	/// </summary>
	[Handles("START_TRANSFER_ROUTE")]
	private VODynamicType startTransferRoute(Request request)
	{
		CreateTransferRouteMessageVO message = request.data<CreateTransferRouteMessageVO>();
		ShipVO ship = mWorld.zone.OfType<ShipVO>().FirstOrDefault(s => s.entityNr == message.shipEntityId);
		if (ship == null)
		{
			return request.refuse(ErrorCodes.TASK_INVALID_ACTOR);
		}
		var route = new TradeRouteVO { entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.TRANSFER_ROUTE, name = message.name, type = message.type };
		route.tradeRouteIslandIds = new Vector<int>();
		foreach ((int islandId, Vector<TransportGoodEntryVO> goods) in new[] { (message.firstIslandId, message.firstIslandGoods), (message.secondIslandId, message.secondIslandGoods) })
		{
			var island = new TradeRouteIslandVO { entityNr = mWorld.newEntityNr(), parentEntityNr = route.entityNr, componentId = ComponentTypes.TRANSFER_ROUTE_ISLAND, islandId = islandId };
			route.tradeRouteIslandIds.push(island.entityNr);
			request.setZoneComponent(island);
			foreach (TransportGoodEntryVO good in goods)
			{
				request.setZoneComponent(new TradeRouteEntryVO
				{
					entityNr = mWorld.newEntityNr(),
					parentEntityNr = island.entityNr,
					componentId = ComponentTypes.TRANSFER_ROUTE_ENTRY,
					goodId = good.goodId,
					amount = good.amount,
					tradeType = TradeRouteLoadingType.MOVE_GOODS_TO_SHIP,
				});
			}
		}
		double now = mWorld.serverTime;
		request.setZoneComponent(new TaskShipTransferGoodsVO
		{
			entityNr = mWorld.newEntityNr(),
			componentId = ComponentTypes.TASK,
			actorId = new UniqueEntityId { zoneId = mWorld.player.id, islandId = -1, entityNr = message.shipEntityId },
			trade = route,
			processing = TaskProcessing.RUNNING,
			stateStartTime = now,
			totalStartTime = now,
		});
		request.setZoneComponent(route);
		// The ship is sent again, so the client sees it has left the harbour for its task.
		request.setZoneComponent(ship);
		return request.accept();
	}

	[Handles("TRANSFER_ROUTE_STOP")]
	private VODynamicType stopTransferRoute(Request request)
	{
		int id = request.data<IntegerVO>().value;
		TradeRouteVO route = mWorld.zone.OfType<TradeRouteVO>().FirstOrDefault(r => r.entityNr == id);
		if (route == null)
		{
			return request.refuse(ErrorCodes.ENTITY_ID_NOT_FOUND);
		}
		route.stopping = true;
		request.setZoneComponent(route);
		return request.accept();
	}

	// ---- trade ----

	/// <summary>The market's offers of the good; they reach the client as a NEW_TRADE_LIST message.</summary>
	[Handles("LIST_TRADES")]
	private VODynamicType listTrades(Request request)
	{
		ListTradesVO query = request.data<ListTradesVO>();
		var list = new TradeListVO { trades = new Vector<TradeInfoVO>(mWorld.trades.Where(t => t.type == query.type && t.tradeId == query.tradeId && t.amount >= query.amount)) };
		request.notify(ServerToClientNotification.NEW_TRADE_LIST, list);
		return request.accept();
	}

	/// <summary>
	/// An offer: the goods on sale leave the island's goods for the warehouse slot, the market
	/// lists them.
	/// </summary>
	[Handles("CREATE_TRADE")]
	private VODynamicType createTrade(Request request)
	{
		CreateTradeMessageVO message = request.data<CreateTradeMessageVO>();
		TradeContainerVO container = freeContainer(request, message.warehouseEntityId);
		if (container == null)
		{
			return request.refuse(ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING);
		}
		var id = new InterServerDataID { sourcePlayerId = mWorld.player.id, uuid = System.Guid.NewGuid().ToString() };
		double timeOut = mWorld.serverTime + ((double?)mWorld.settings.Element("SettingsVO").Attribute("tradeDuration") ?? 0);
		container.role = message.type;
		container.goodId = message.goodId;
		container.amount = message.amount;
		container.costs = message.costs;
		container.tradeId = id;
		container.timeOut = timeOut;
		mWorld.trades.Add(new TradeInfoVO
		{
			interServerId = id,
			type = message.type,
			tradeId = message.goodId,
			amount = message.amount,
			costs = message.costs,
			timeOut = timeOut,
			owner = player<PlayerInfoVO>(mWorld.player.id, mWorld.player.name, null),
		});
		request.setIslandComponent(container);
		if (message.type == TradeRole.OFFER)
		{
			pay(request, cost(com.alvoria.anno.cost.CostType.GOODS, message.amount, message.goodId));
		}
		return request.accept();
	}

	[Handles("ACCEPT_TRADE")]
	private VODynamicType acceptTrade(Request request)
	{
		AcceptTradeMessageVO message = request.data<AcceptTradeMessageVO>();
		TradeInfoVO offer = mWorld.trades.FirstOrDefault(t => t.interServerId.Equals(message.interserverId));
		if (offer == null || offer.amount < message.amount)
		{
			return request.refuse(offer == null ? ErrorCodes.TRADE_NOT_FOUND : ErrorCodes.TRADE_TO_LESS_GOODS);
		}
		ErrorCodes error = placeRequest(request, message, offer.tradeId, offer.costs, offer.owner);
		if (error != ErrorCodes.NO_ERROR)
		{
			return request.refuse(error);
		}
		offer.amount -= message.amount;
		if (offer.amount <= 0)
		{
			mWorld.trades.Remove(offer);
		}
		return request.accept();
	}

	[Handles("ACCEPT_NPC_TRADE")]
	private VODynamicType acceptNpcTrade(Request request)
	{
		AcceptNPCTradeMessageVO message = request.data<AcceptNPCTradeMessageVO>();
		AITradeVO offer = mWorld.zone.OfType<AITradeVO>().FirstOrDefault(t => t.entityNr == message.aiTraderEntityId);
		if (offer == null || offer.amount < message.amount)
		{
			return request.refuse(offer == null ? ErrorCodes.TRADE_NOT_FOUND : ErrorCodes.TRADE_TO_LESS_GOODS);
		}
		AITradeDefinitionVO definition = VoXml.readAll<com.alvoria.anno.npc.NPCDefinitionVO>(mWorld.settings.Element("npcs"))
			.Where(npc => npc.name == offer.traderId).SelectMany(npc => npc.tradeDefinitions.getInternalList())
			.FirstOrDefault(d => d.id == offer.definitionId);
		ErrorCodes error = placeRequest(request, message, definition != null ? definition.goodId : 0, offer.costs, player<PlayerInfoVO>(0, offer.traderId, null));
		if (error != ErrorCodes.NO_ERROR)
		{
			return request.refuse(error);
		}
		offer.amount -= message.amount;
		request.setZoneComponent(offer);
		return request.accept();
	}

	/// <summary>
	/// The bought goods are on their way, paid at the price per unit: the warehouse slot waits
	/// for them (REQUEST) and the trade's record names the ship carrying them, the player who gets
	/// the goods and the seller who gets the coins. They arrive when the ship is back, after a
	/// trip there and back for each of its loads (its speed in seconds a way, as the pier shows it).
	/// </summary>
	private ErrorCodes placeRequest(Request request, GeneralTradeMessageVO message, int goodId, double costs, PlayerInfoVO seller)
	{
		TradeContainerVO container = freeContainer(request, message.warehouseEntityId);
		if (container == null)
		{
			return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
		}
		ShipVO ship = mWorld.zone.OfType<ShipVO>().FirstOrDefault(s => s.entityNr == message.shipEntityId);
		if (ship == null)
		{
			return ErrorCodes.TRADE_SHIP_MISSING;
		}
		container.role = TradeRole.REQUEST;
		container.goodId = goodId;
		container.amount = message.amount;
		container.costs = costs;
		request.setIslandComponent(container);
		var trade = new TradeExecutionDataVO
		{
			entityNr = mWorld.newEntityNr(),
			componentId = ComponentTypes.TRADE_EXECUTION_DATA,
			tradeContainerEntityId = container.entityNr,
			tradeContainerIslandId = request.island.id,
			shipEntityId = message.shipEntityId,
			amount = message.amount,
			costs = costs,
			goodsPlayer = player<TradePlayerVO>(mWorld.player.id, mWorld.player.name, null),
			coinsPlayer = player<TradePlayerVO>(seller.playerId, seller.name, seller.avatar),
		};
		request.setZoneComponent(trade);
		pay(request, cost(com.alvoria.anno.cost.CostType.COINS, costs * message.amount));
		double trip = (System.Math.Floor((message.amount - 1) / ship.visualShip.capacity) + 1) * ship.visualShip.speed * 2;
		System.Threading.Tasks.Task.Delay(System.TimeSpan.FromSeconds(trip)).ContinueWith(_ => mWorld.change(r => arrive(r, trade)));
		return ErrorCodes.NO_ERROR;
	}

	/// <summary>
	/// The ship is back: the bought goods go into the island's goods, the warehouse slot is free
	/// and the trade's record ends.
	/// </summary>
	private static void arrive(Request request, TradeExecutionDataVO trade)
	{
		TradeContainerVO container = request.island.components.OfType<TradeContainerVO>().First(c => c.entityNr == trade.tradeContainerEntityId);
		com.alvoria.anno.good.GoodsContainerVO goods = request.islandGoods;
		goods.goodsEntries[container.goodId].amount += trade.amount;
		request.setIslandComponent(goods);
		container.role = TradeRole.NONE;
		container.goodId = 0;
		container.amount = 0;
		container.costs = 0;
		request.setIslandComponent(container);
		request.removeZoneComponent(trade.entityNr);
	}

	private static T player<T>(int id, string name, string avatar) where T : PlayerInfoVO, new()
	{
		return new T { playerId = id, name = name, avatar = avatar, online = com.alvoria.anno.player.OnlineState.ONLINE, monumentConstructionIslands = new Vector<int>() };
	}

	/// <summary>The player's own offer leaves the market; its slot is free again, the goods stay in it.</summary>
	[Handles("DELETE_TRADE")]
	private VODynamicType deleteTrade(Request request)
	{
		InterServerDataID id = request.data<DeleteTradeMessageVO>().interserverId;
		TradeContainerVO container = request.island.components.OfType<TradeContainerVO>().FirstOrDefault(c => c.tradeId != null && c.tradeId.Equals(id));
		if (container == null)
		{
			return request.refuse(ErrorCodes.TRADE_NOT_FOUND);
		}
		mWorld.trades.RemoveAll(t => t.interServerId.Equals(id));
		container.role = TradeRole.NONE;
		container.tradeId = null;
		request.setIslandComponent(container);
		return request.accept();
	}

	[Handles("FLUSH_TRADE_CONTAINER")]
	private VODynamicType flushTradeContainer(Request request)
	{
		TradeContainerVO container = freeContainer(request, request.data<FlushTradeContainerVO>().containerEntityId);
		if (container == null)
		{
			return request.refuse(ErrorCodes.TRADE_CONTAINER_IS_BLOCKED_BY_TRADE);
		}
		container.goodId = 0;
		container.amount = 0;
		container.coins = 0;
		container.costs = 0;
		request.setIslandComponent(container);
		return request.accept();
	}

	private static TradeContainerVO freeContainer(Request request, int entityNr)
	{
		return request.island.components.OfType<TradeContainerVO>().FirstOrDefault(c => c.entityNr == entityNr && c.role == TradeRole.NONE);
	}
}
