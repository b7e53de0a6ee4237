// Stand-in for the game server: one server call and the changes its handler makes to the world.
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.island;
using com.alvoria.anno.notification;
using com.alvoria.anno.population;
using com.alvoria.anno.zone;
using flash;

/// <summary>
/// What a handler works with: the call, the world, and the components it changed or removed,
/// which accept() hands back to the client in the update message of its result.
/// </summary>
public class Request
{
	public readonly World world;
	public readonly ServerCallVO call;

	private readonly Vector<ComponentVO> mZoneChanges = new Vector<ComponentVO>();
	private readonly Vector<ComponentVO> mIslandChanges = new Vector<ComponentVO>();
	private readonly Vector<int> mZoneRemovals = new Vector<int>();
	private readonly Vector<int> mIslandRemovals = new Vector<int>();
	private readonly Vector<ServerMessageVO> mMessages = new Vector<ServerMessageVO>();

	public Request(World world, ServerCallVO call)
	{
		this.world = world;
		this.call = call;
	}

	/// <summary>The call's data as the type the command carries, or null.</summary>
	public T data<T>() where T : class
	{
		return call.data as T;
	}

	/// <summary>The island the client is on (the home island when it names none).</summary>
	public IslandEntry island
	{
		get { return world.island(call.currentIslandId) ?? world.home; }
	}

	/// <summary>The goods of the island the client is on (its goods container without a parent).</summary>
	public com.alvoria.anno.good.GoodsContainerVO islandGoods
	{
		get { return island.components.OfType<com.alvoria.anno.good.GoodsContainerVO>().First(g => g.parentEntityNr < 1); }
	}

	/// <summary>
	/// Puts the component into the zone (replacing the one of its entity number) under the next
	/// version, so a resynchronisation sends it again.
	/// </summary>
	public void setZoneComponent(ComponentVO component)
	{
		put(world.zone, component);
		mZoneChanges.push(component);
	}

	public void setIslandComponent(ComponentVO component)
	{
		put(island.components, component);
		mIslandChanges.push(component);
	}

	private static void put(System.Collections.Generic.List<ComponentVO> components, ComponentVO component)
	{
		ComponentVO stored = components.Find(c => c.entityNr == component.entityNr) ?? component;
		component.version = (byte)(stored.version + 1);
		World.put(components, component);
	}

	public void removeZoneComponent(int entityNr)
	{
		world.zone.RemoveAll(component => component.entityNr == entityNr);
		mZoneRemovals.push(entityNr);
	}

	public void removeIslandComponent(int entityNr)
	{
		island.components.RemoveAll(component => component.entityNr == entityNr);
		mIslandRemovals.push(entityNr);
	}

	/// <summary>A message the client handles after the changes (ClientMessagesII.handleUserMessage).</summary>
	public void notify(ServerToClientNotification type, VODynamicType data)
	{
		mMessages.push(new ServerMessageVO { messageType = type, data = data });
	}

	/// <summary>
	/// The command is done: its result with the changes (and the figures they changed), under the
	/// next ccVersion.
	/// </summary>
	public ServerActionResultVO accept(VODynamicType data = null)
	{
		keepFigures();
		return result(ErrorCodes.NO_ERROR, data, updateMessage());
	}

	/// <summary>
	/// The figures the zone data carries about the islands, kept with their buildings and
	/// residents (InhabitantVO): each island's overview holds its building count, its inhabitants
	/// by civ level, its buildings' upkeep and its taxes (the gold the settings' tax generations
	/// give the inhabitants of each civ level, by how many they are); the island the client is on
	/// has a population per civ level of its residents, counting their residences; the zone's
	/// economic statistics hold the upkeep and the taxes of all islands. Figures that differ are
	/// changed like the handler's changes.
	/// </summary>
	public void keepFigures()
	{
		double upkeep = 0;
		double taxes = 0;
		foreach (IslandEntry entry in world.islands)
		{
			List<BuildingVO> buildings = entry.components.OfType<BuildingVO>().ToList();
			List<InhabitantVO> residents = entry.components.OfType<InhabitantVO>().ToList();
			double islandUpkeep = buildings.Sum(b => b.upkeep);
			upkeep += islandUpkeep;
			IslandOverviewVO overview = world.zone.OfType<IslandOverviewVO>().FirstOrDefault(o => o.islandID == entry.id);
			if (overview != null)
			{
				var inhabitants = new int[overview.inhabitants.length];
				residents.ForEach(r => inhabitants[r.civLevel] += r.inhabitants);
				double[] civLevelTaxes = inhabitants.Select(count => (double)(world.taxGenerations.FirstOrDefault(t => t.minInhabitants <= count && count <= t.maxInhabitants)?.gold ?? 0)).ToArray();
				taxes += civLevelTaxes.Sum();
				flash.Object taxMapping = overview.economicStatisticsVO.civLevelTaxIncomeMapping;
				if (overview.buildingCount != buildings.Count || overview.economicStatisticsVO.totalUpkeep != islandUpkeep || !inhabitants.SequenceEqual(overview.inhabitants.getInternalList())
					|| taxMapping == null || civLevelTaxes.Where((tax, civLevel) => tax != flash.Object.Number(taxMapping[civLevel])).Any())
				{
					overview.buildingCount = buildings.Count;
					overview.economicStatisticsVO.totalUpkeep = islandUpkeep;
					overview.inhabitants = new Vector<int>(inhabitants);
					overview.economicStatisticsVO.taxIncome = civLevelTaxes.Sum();
					overview.economicStatisticsVO.civLevelTaxIncomeMapping = new flash.Object();
					for (int civLevel = 0; civLevel < civLevelTaxes.Length; civLevel++)
					{
						overview.economicStatisticsVO.civLevelTaxIncomeMapping[civLevel] = civLevelTaxes[civLevel];
					}
					setZoneComponent(overview);
				}
			}
			if (entry == island)
			{
				keepPopulations(residents);
			}
		}
		EconomicStatisticsVO statistics = world.zone.OfType<EconomicStatisticsVO>().FirstOrDefault();
		if (statistics != null && (statistics.totalUpkeep != upkeep || statistics.taxIncome != taxes))
		{
			statistics.totalUpkeep = upkeep;
			statistics.taxIncome = taxes;
			setZoneComponent(statistics);
		}
	}

	private void keepPopulations(List<InhabitantVO> residents)
	{
		foreach (int civLevel in residents.Select(r => r.civLevel).Union(island.components.OfType<PopulationVO>().Select(p => p.civLevel)).ToList())
		{
			List<InhabitantVO> level = residents.FindAll(r => r.civLevel == civLevel);
			var byUpgradeable = new int[Upgradeable.values().length];
			level.FindAll(r => r.upgradeable != null).ForEach(r => byUpgradeable[r.upgradeable.ordinal]++);
			PopulationVO population = island.components.OfType<PopulationVO>().FirstOrDefault(p => p.civLevel == civLevel)
				?? new PopulationVO { entityNr = world.newEntityNr(), componentId = ComponentTypes.POPULATION, civLevel = civLevel };
			if (!island.components.Contains(population) || population.numberOfResidences != level.Count || !byUpgradeable.SequenceEqual(population.residencesByUpgradeable.getInternalList()))
			{
				population.numberOfResidences = level.Count;
				population.residencesByUpgradeable = new Vector<int>(byUpgradeable);
				setIslandComponent(population);
			}
		}
	}

	/// <summary>The command is refused; nothing changed.</summary>
	public ServerActionResultVO refuse(ErrorCodes errorCode, VODynamicType data = null)
	{
		return result(errorCode, data, null);
	}

	public ComponentControllerUpdateMessage updateMessage()
	{
		return new ComponentControllerUpdateMessage
		{
			ccVersion = ++world.ccVersion,
			zoneID = world.player.id,
			islandID = island.id,
			serverTime = world.serverTime,
			modifiedZoneComponents = mZoneChanges,
			modifiedIslandComponents = mIslandChanges,
			deletedZoneComponents = mZoneRemovals,
			deletedIslandComponents = mIslandRemovals,
			serverMessages = mMessages,
		};
	}

	private ServerActionResultVO result(ErrorCodes errorCode, VODynamicType data, ComponentControllerUpdateMessage update)
	{
		return new ServerActionResultVO { errorCode = errorCode, data = data, updateMessage = update };
	}
}
