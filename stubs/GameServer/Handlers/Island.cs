// Stand-in for the game server: buildings and streets on the island (set, move, erase, upgrade).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.cost;
using com.alvoria.anno.enums;
using com.alvoria.anno.good;
using com.alvoria.anno.integration;
using com.alvoria.anno.island;
using com.alvoria.anno.notification;
using com.alvoria.anno.player;
using com.alvoria.anno.population;
using com.alvoria.anno.street;

/// <summary>
/// Each change is recorded in the island's components, where the next zone data and the update
/// of the answer give it back to the client: a placed building is a BuildingVO at its cell (a
/// residence with its residents, an InhabitantVO of it), a street a cell of the StreetListVO; an
/// erased building takes its components with it. The definitions (building, upgrade costs) are
/// those of world.xml's settings; the costs they name are taken from the player's coins and the
/// island's goods. Whether a cell is free or the player can pay is checked by the client.
/// </summary>
public partial class GameServer
{
	[Handles("SET_BUILDING")]
	private VODynamicType setBuilding(Request request)
	{
		SetBuildingMessageVO message = request.data<SetBuildingMessageVO>();
		BuildingDefinitionVO definition = buildingOfGraphics(message.spriteContainerId);
		if (definition == null)
		{
			return request.refuse(ErrorCodes.INVALID_BUILD_POS);
		}
		var building = new BuildingVO
		{
			entityNr = mWorld.newEntityNr(),
			componentId = ComponentTypes.BUILDING,
			buildingDefinitionID = definition.id,
			gridPos = message.buildingGrid,
			upkeep = definition.upkeep,
			variationAndAutoMerge = message.variationAndAutoMergeID,
		};
		request.setIslandComponent(building);
		moveIn(request, building);
		pay(request, definition.buildCosts);
		return buildingChanged(request, COMMAND.SET_BUILDING, building);
	}

	[Handles("MOVE_BUILDING")]
	private VODynamicType moveBuilding(Request request)
	{
		MoveBuildingMessageVO message = request.data<MoveBuildingMessageVO>();
		BuildingVO building = buildingOf(request, message.buildingEntityId);
		if (building == null)
		{
			return request.refuse(ErrorCodes.MOVE_BUILDING_NOT_FOUND);
		}
		building.gridPos = message.buildingGrid;
		building.variationAndAutoMerge = message.variationAndAutoMergeID;
		request.setIslandComponent(building);
		return buildingChanged(request, COMMAND.MOVE_BUILDING, building);
	}

	[Handles("ANNO_ERASE_BUILDING")]
	private VODynamicType eraseBuilding(Request request)
	{
		BuildingVO building = buildingOf(request, request.data<IntegerVO>().value);
		if (building == null)
		{
			return request.refuse(ErrorCodes.INVALID_GRID_POS);
		}
		request.removeIslandComponent(building.entityNr);
		foreach (ComponentVO child in request.island.components.FindAll(c => c.parentEntityNr == building.entityNr))
		{
			request.removeIslandComponent(child.entityNr);
		}
		return request.accept();
	}

	/// <summary>
	/// A residence gets the residents the world's definitions give a new one of its building
	/// (settings' residents, by building definition id), as the island's residences hold theirs.
	/// </summary>
	private void moveIn(Request request, BuildingVO building)
	{
		XElement residents = mWorld.settings.Element("residents")?.Elements().FirstOrDefault(e => (int)e.Attribute("key") == building.buildingDefinitionID);
		if (residents != null)
		{
			var inhabitant = (InhabitantVO)VoXml.read(residents.Elements().First());
			inhabitant.entityNr = mWorld.newEntityNr();
			inhabitant.parentEntityNr = building.entityNr;
			request.setIslandComponent(inhabitant);
		}
	}

	/// <summary>The next upgrade level, paid with its costs (BUY_BUILDING_UPGRADE: its price in rubies).</summary>
	[Handles("ANNO_UPGRADE_BUILDING")]
	private VODynamicType upgradeBuilding(Request request)
	{
		return upgrade(request, false);
	}

	[Handles("BUY_BUILDING_UPGRADE")]
	private VODynamicType buyBuildingUpgrade(Request request)
	{
		return upgrade(request, true);
	}

	private VODynamicType upgrade(Request request, bool withRubies)
	{
		IntegerVO entity = request.data<IntegerVO>();
		BuildingVO building = buildingOf(request, entity.value);
		BuildingDefinitionVO definition = building == null ? null : buildingDefinitions().FirstOrDefault(d => d.id == building.buildingDefinitionID);
		UpgradeVO next = definition == null || definition.upgrades == null ? null : definition.upgrades.getInternalList().FirstOrDefault(u => u.level == building.upgradeLevel + 1);
		if (next == null)
		{
			return request.refuse(ErrorCodes.UPGRADE_CANNOT_BE_PURCHASED);
		}
		building.upgradeLevel = next.level;
		request.setIslandComponent(building);
		pay(request, withRubies ? rubies(next.instantBuyCost) : next.costs);
		return request.accept(entity);
	}

	[Handles("ANNO_SET_STREET_END")]
	private VODynamicType setStreet(Request request)
	{
		StreetPathVO path = request.data<StreetPathVO>();
		StreetListVO streets = streetsOf(request);
		foreach (int grid in path.path)
		{
			setStreetCell(streets, grid, path.streetDefinitionId);
		}
		request.setIslandComponent(streets);
		return request.accept();
	}

	[Handles("ANNO_ERASE_STREET")]
	private VODynamicType eraseStreet(Request request)
	{
		StreetListVO streets = streetsOf(request);
		foreach (int grid in request.data<StreetEraseListVO>().gridIds)
		{
			setStreetCell(streets, grid, 0);
		}
		request.setIslandComponent(streets);
		return request.accept();
	}

	/// <summary>
	/// Tells the client's placement the building is done (it waits for BUILD_BUILDING_RESULT).
	/// </summary>
	private static VODynamicType buildingChanged(Request request, COMMAND command, BuildingVO building)
	{
		request.notify(ServerToClientNotification.BUILD_BUILDING_RESULT, new ChangeBuildingResultVO
		{
			command = command,
			entityId = building.entityNr,
			gridId = building.gridPos,
			errorCode = ErrorCodes.NO_ERROR,
			changeList = new FieldTypeChangeVO { coordinates = new flash.Vector<int>(), fieldTypes = new flash.Vector<FieldType>() },
		});
		return request.accept();
	}

	private static BuildingVO buildingOf(Request request, int entityNr)
	{
		return request.island.components.OfType<BuildingVO>().FirstOrDefault(b => b.entityNr == entityNr);
	}

	private List<BuildingDefinitionVO> buildingDefinitions()
	{
		return VoXml.readAll<BuildingDefinitionVO>(mWorld.settings.Element("buildings"));
	}

	/// <summary>
	/// The building whose graphics are the client's graphics list entry nr: the list holds each
	/// building in the definitions' order, one entry per variation and auto-merge code
	/// (GOGroup.createGOBuilding).
	/// </summary>
	private BuildingDefinitionVO buildingOfGraphics(int nr)
	{
		foreach (BuildingDefinitionVO definition in buildingDefinitions())
		{
			int entries = string.IsNullOrEmpty(definition.variation) ? 1
				: definition.variation.Split(',').Sum(v => System.Math.Max(1, v.Split('|').Length - 1));
			if (nr < entries)
			{
				return definition;
			}
			nr -= entries;
		}
		return null;
	}

	private static StreetListVO streetsOf(Request request)
	{
		return request.island.components.OfType<StreetListVO>().First();
	}

	/// <summary>Two bits per cell, four cells to a byte, lowest bits first (StreetListVO.getStreet).</summary>
	private static void setStreetCell(StreetListVO streets, int grid, int definitionId)
	{
		if (streets.grids == null)
		{
			streets.grids = new flash.Vector<int>();
		}
		while (streets.grids.Length <= grid >> 2)
		{
			streets.grids.push(0);
		}
		int shift = (grid & 3) * 2;
		streets.grids[grid >> 2] = (streets.grids[grid >> 2] & ~(3 << shift)) | ((definitionId & 3) << shift);
	}

	/// <summary>
	/// Collect goods: the whole units in the output slot of the building's user-collectable
	/// production (by the definition it carries) go to the player as rubies, the slot is
	/// emptied and the building loses its collect-goods info layer. The answer names the amount,
	/// which the client adds to its rubies itself, so the player is changed in the world only.
	/// </summary>
	[Handles("COLLECT_GOODS_FROM_OUTPUTSLOT")]
	private VODynamicType collectGoods(Request request)
	{
		BuildingVO building = buildingOf(request, request.data<IntegerVO>().value);
		var production = request.island.components.OfType<com.alvoria.anno.production.ProductionVO>().FirstOrDefault(p => building != null && p.parentEntityNr == building.entityNr);
		int amount = production == null || production.productionDefinitionVO.userCollectable == -1 ? 0 : (int)production.outputStorage;
		if (amount < 1)
		{
			return request.refuse(ErrorCodes.NOT_ENOUGH_RESOURCES);
		}
		production.outputStorage -= amount;
		request.setIslandComponent(production);
		building.infoLayerList.getInternalList().Remove(com.alvoria.anno.zone.InfoLayerType.CollectGoods);
		request.setIslandComponent(building);
		PlayerVO player = playerVO;
		player.hardCurrency += amount;
		player.version = (byte)(player.version + 1);
		var flyout = new ItemsFlyoutNotificationVO { start = FlyoutStartPoint.GRID, isoGridId = building.gridPos };
		flyout.descriptions.push(new com.alvoria.anno.item.ItemDescriptionVO { componentId = ComponentTypes.ITEM_DESCRIPTION, data = new com.alvoria.anno.item.ItemDataVO { amount = amount, itemQuality = com.alvoria.anno.item.ItemQuality.A } });
		return request.accept(flyout);
	}

	private static CostContainerVO rubies(int amount)
	{
		return cost(CostType.HARDCURRENCY, amount);
	}

	/// <summary>One cost: an amount of coins, rubies, or of the good with the id.</summary>
	private static CostContainerVO cost(CostType type, double amount, int id = 0)
	{
		var costs = new CostContainerVO();
		costs.list.push(new CostEntryVO { type = type, id = id, amount = amount });
		return costs;
	}

	/// <summary>Takes coins and rubies from the player and goods from the island's goods.</summary>
	private void pay(Request request, CostContainerVO costs)
	{
		if (costs == null)
		{
			return;
		}
		foreach (CostEntryVO cost in costs.list)
		{
			if (cost.type == CostType.COINS || cost.type == CostType.HARDCURRENCY)
			{
				PlayerVO player = playerVO;
				if (cost.type == CostType.COINS)
				{
					player.coins -= cost.amount;
				}
				else
				{
					player.hardCurrency -= (int)(cost.amount);
				}
				request.setZoneComponent(player);
			}
			else if (cost.type == CostType.GOODS)
			{
				GoodsContainerVO goods = request.islandGoods;
				goods.goodsEntries[cost.id].amount -= cost.amount;
				request.setIslandComponent(goods);
			}
		}
	}
}
