/*
 * Builds per-good statistics for the game interface from component data held by the global
 * component controller, the island overview, building definitions and the buildings placed on the
 * map. The static getGoodsStatistic overloads put three figures together for one good. The first
 * is expected consumption by the inhabited population. The second is consumed and produced totals
 * from recorded statistic intervals, rescaled to a 3600-unit window. The third is the maximum
 * output of working buildings. The instance keeps a list of consumption entries that
 * updateGoodConsumptionStatistic clears and refills for one need type, through addConsumptionInfo.
 */
using PureMVC.Patterns;

using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.statistic;
using com.alvoria.anno.population;
using com.alvoria.anno.island;
using com.alvoria.anno.consumption;


using mx.collections;
using com.alvoria.anno.components;
using com.alvoria.anno.component;
using com.alvoria.anno.production;
using com.alvoria.anno.building;
using com.alvoria.anno.good;
using com.alvoria.anno.go;
using flash;

namespace com.alvoria.anno.gui.model {

	public class StatisticProxy : Proxy {

		public const string NAME = "StatisticProxy";

		/// <summary>
		/// Each construction overwrites this field, so getInstance returns the most recently
		/// created proxy, or null before any has been created.
		/// </summary>
		private static StatisticProxy mInstance;

		/// <summary>
		/// The proxy's data is a new ArrayList, which goodConsumptionList casts back; assigning
		/// data of another type would make that property return null.
		/// </summary>
		public StatisticProxy() : base( NAME, new ArrayList() ) {
			mInstance = this;
		}

		public static GoodStatisticGVO getGoodsStatistic( GoodVO good ) {
			return getGoodsStatistic( good.id, good.goodDefinition.name );
		}
		
		/// <summary>
		/// Each call builds a fresh object, and expectedAmount uses the default 120-tick range;
		/// getConsumption fills consumedAmount and lastProduction in place on the same object.
		/// </summary>
		public static GoodStatisticGVO getGoodsStatistic( int goodId, string goodName ) {
			GoodStatisticGVO stats = new GoodStatisticGVO();
			stats.id = goodId;
			stats.resource = goodName;
			stats.expectedAmount = getExpectedConsumption( stats.id );
			
			getConsumption( stats, stats.id );
			
			stats.maxProduction = getMaxProduction( stats.id );

			return stats;
		}

		public ArrayList goodConsumptionList {
			get {
				return data as ArrayList;
			}
		}

		public static StatisticProxy getInstance() {
			return mInstance;
		}

		/// <summary>
		/// Finds or creates the entry for the good, so the list holds one entry per good id as long
		/// as entries are added only here. currentConsumption rescales the consumed amount from a
		/// 120-tick base to gameTickRange, e.g. 240 consumed with a range of 60 gives 240 / 120 ×
		/// 60 = 120.
		/// </summary>
		public virtual void addConsumptionInfo( int goodId, int gameTickRange = 120 ) {
			GoodDefinitionVO goodDefinition = GameSettingsVO.getGoodDefinitionUsingId( goodId );
			GoodConsumptionStatisticGVO consumptionInfo = findConsumptionInfo( goodId );

			if ( consumptionInfo == null ) {
				consumptionInfo = new GoodConsumptionStatisticGVO();
				consumptionInfo.goodId = goodDefinition.id;
				consumptionInfo.resource = goodDefinition.name;
				goodConsumptionList.addItem( consumptionInfo );
			}

			consumptionInfo.maxConsumption = getExpectedConsumption( goodDefinition.id, gameTickRange );
			consumptionInfo.currentConsumption = ( getConsumedAmount( goodDefinition.id ) / 120d ) * gameTickRange;
			// A negative needPrice is clamped to 0; price is scaled by UNIT_SCALE_FACTOR, while
			// totalPrice multiplies the unscaled price by the current consumption.
			consumptionInfo.price = Math.max( goodDefinition.needPrice, 0d ) * defines.UNIT_SCALE_FACTOR;
			consumptionInfo.totalPrice = Math.max( goodDefinition.needPrice, 0d ) * consumptionInfo.currentConsumption;
		}

		/// <summary>
		/// Linear search of the backing source that returns the first entry with the id, or null.
		/// </summary>
		private GoodConsumptionStatisticGVO findConsumptionInfo( int goodId ) {
			foreach ( GoodConsumptionStatisticGVO consumptionIt in goodConsumptionList.source ) {
				if ( consumptionIt.goodId == goodId ) {
					return consumptionIt;
				}
			}
			return null;
		}

		/// <summary>
		/// The list is cleared first, so the result reflects only this call, and it is empty when
		/// there is no island or needId is negative. Entries come from active needs of the given
		/// type whose active consumptions belong to an inhabited civ level. Several consumptions of
		/// the same good merge into one entry.
		/// </summary>
		public virtual ArrayList updateGoodConsumptionStatistic( int needId, int gameTickRange = 120 ) {
			PopulationVO population;
			IslandOverviewVO island;
			goodConsumptionList.removeAll();
			island = ZoneProxy.getIslandOverview();
			if ( island == null ) {
				return goodConsumptionList;
			}

			if ( needId >= 0 ) {
				Vector<ComponentVO> needList = @global.ui.mComponentController.getComponentDataList( ComponentTypes.NEED );
				foreach ( NeedVO needIt in needList ) {
					// deactivated needs are not shown in the consumption list
					if ( !needIt.active ) {
						continue;
					}
					if ( needIt.needDefinitionVO.needType != needId ) {
						continue;
					}

					population = null;
					Vector<ComponentVO> populationConsumptionList = @global.ui.mComponentController.getChildren( ComponentTypes.POPULATION_CONSUMPTION, needIt.entityNr );
					foreach ( PopulationConsumptionVO populationConsmptionIt in populationConsumptionList ) {
						if ( !populationConsmptionIt.active ) {
							continue;
						}

						// The population is looked up once per need, from the need's parent
						// entity; if the lookup fails, population stays null, so the lookup is
						// retried and the consumption skipped each time.
						if ( population == null ) {
							population = @global.ui.mComponentController.getComponentDataForEntityNr( needIt.parentEntityNr ) as PopulationVO;
							if ( population == null ) {
								continue;
							}
						}

						if ( island.inhabitants[ population.civLevel ] == 0 ) {
							continue;
						}

						var pcd = populationConsmptionIt.getPopulationConsumptionDefinitionVO();
						addConsumptionInfo( pcd.goodId, gameTickRange );
					}
				}
			}

			return goodConsumptionList;
		}
		
		/// <summary>
		/// Same assembly as the id and name overload, taking both from the market house item.
		/// </summary>
		public static GoodStatisticGVO getGoodsStatistic( MarketHouseItemGVO marketHouseItem ) {
			GoodStatisticGVO stats = null;
			stats = new GoodStatisticGVO();
			
			stats.id = marketHouseItem.id;
			stats.resource = marketHouseItem.resource;
			stats.expectedAmount = getExpectedConsumption( stats.id );
			
			getConsumption( stats, stats.id );
			
			stats.maxProduction = getMaxProduction( stats.id );
			
			return stats;
		}

		/// <summary>
		/// Sums consumed and produced amounts over every consumption statistic interval. diff adds
		/// the length of each interval even when the interval has no entry for the good. Example:
		/// two intervals of 900 each give a diff of 1800, so consumed 50 becomes 50 × 3600 / 1800 =
		/// 100. A diff of 0 or exactly 3600 leaves the sums unscaled, which also avoids dividing by
		/// zero.
		/// </summary>
		public static void getConsumption( GoodStatisticGVO _stats, int _goodId ) {
			double diff = 0;
			Vector<ComponentVO> statList;
			GoodStatisticEntryVO entry;

			diff = 0;
			_stats.consumedAmount = 0;
			_stats.lastProduction = 0;

			statList = @global.ui.mComponentController.getComponentDataList( ComponentTypes.STATISTIC_CONSUMPTION );
			foreach ( GoodStatisticIntervalVO stat in statList ) {
				entry = stat.data.getValue( _goodId );
				if ( entry != null ) {
					_stats.consumedAmount += entry.consumed;
					_stats.lastProduction += entry.produced;
				}

				diff += ( stat.endTime - stat.startTime );
			}

			if ( diff != 0 && diff != 3600d ) {
				_stats.consumedAmount *= 3600d / diff;
				_stats.lastProduction *= 3600d / diff;
			}
		}

		/// <summary>
		/// Computes the same consumed figure as getConsumption, including the same 3600 rescaling,
		/// but returns it instead of writing it into a statistic object.
		/// </summary>
		public static double getConsumedAmount( int _goodId )
		{
			double diff = 0;
			double consumed = 0;
			Vector<ComponentVO> statList;
			GoodStatisticEntryVO entry;

			diff = 0;
			consumed = 0;
			statList = @global.ui.mComponentController.getComponentDataList( ComponentTypes.STATISTIC_CONSUMPTION );
			foreach ( GoodStatisticIntervalVO stat in statList )
			{
				entry = stat.data.getValue( _goodId );
				if( entry != null )
				{
					consumed += entry.consumed;
				}
				diff += ( stat.endTime - stat.startTime );
			}

			if( diff != 0 && diff != 3600d )
			{
				consumed *= 3600d / diff;
			}

			return consumed;
		}

		/// <summary>
		/// Adds amount × inhabitants × gameTickRange for every active consumption of the good under
		/// an active need of a population whose civ level has inhabitants. Example: amount 0.01,
		/// 200 inhabitants and 120 ticks give 240. Returns 0 without an island overview.
		/// </summary>
		public static double getExpectedConsumption( int _goodId, int gameTickRange = 120 )
		{
			IslandOverviewVO island;
			double result = 0;
			bool consumptionDone = false;
			Vector<ComponentVO> populationList;
			Vector<ComponentVO> needList;
			Vector<ComponentVO> populationConsumptionList;
			PopulationConsumptionDefinitionVO populationConsumptionDefinition;

			island = ZoneProxy.getIslandOverview();
			if( island == null )
			{
				return 0;
			}

			result = 0;
			consumptionDone = false;

			populationList = @global.ui.mComponentController.getComponentDataList( ComponentTypes.POPULATION );
			foreach( PopulationVO population in populationList )
			{
				if( island.inhabitants[ population.civLevel ] == 0 )
				{
					continue;
				}

				needList = @global.ui.mComponentController.getChildren( ComponentTypes.NEED, population.entityNr );
				foreach( NeedVO need in needList )
				{
					if( !need.active )
					{
						continue;
					}

					populationConsumptionList = @global.ui.mComponentController.getChildren( ComponentTypes.POPULATION_CONSUMPTION, need.entityNr );
					foreach( PopulationConsumptionVO populationConsumption in populationConsumptionList )
					{
						if( !populationConsumption.active )
						{
							continue;
						}

						populationConsumptionDefinition = GameSettingsVO.getPopulationConsumptionDefinitionVO( populationConsumption.populationConsumptionDefinitionID );
						if( populationConsumptionDefinition == null )
						{
							continue;
						}

						if( populationConsumptionDefinition.goodId != _goodId )
						{
							continue;
						}

						// Set on any match, even a zero amount, so the production-input fallback
						// below is used only when no population consumes the good at all.
						consumptionDone = true;
						result += populationConsumptionDefinition.amount * island.inhabitants[ population.civLevel ] * gameTickRange;
					}
				}
			}

			if( consumptionDone == false )
			{
				// The fallback ignores gameTickRange and reports hourly input demand of working
				// buildings instead.
				result = getMaxInputNeedForGoodId( _goodId );
			}

			return result;
		}

		/// <summary>
		/// For every building definition whose production outputs the good, each placed building in
		/// an active or waiting state adds a weight. The summed weights are multiplied by 3600 /
		/// productionTime and GOODS_MULTIPLIER. Example: two buildings of weight 1 with
		/// productionTime 60 give 2 × 60 × GOODS_MULTIPLIER.
		/// </summary>
		public static double getMaxProduction( int goodId )
		{
			double maximumAmount = 0;
			Vector<BuildingDefinitionVO> buildingDefinitions;
			ProductionDefinitionVO productionDefinition;
			Vector<Building> buildings;
			double activeFactor;
			double tempAmount;
			ProductionVO prod;

			maximumAmount = 0;
			
			buildingDefinitions = GameSettingsVO.getBuildingDefinitions();
			foreach( BuildingDefinitionVO buildingDefinition in buildingDefinitions )
			{
				if( buildingDefinition == null || buildingDefinition.definitionProductionID < 1 )
				{
					continue;
				}

				productionDefinition = GameSettingsVO.getProductionDefinitionVO( buildingDefinition.definitionProductionID );
				if( productionDefinition == null || productionDefinition.outputGood == null )
				{
					continue;
				}

				if( productionDefinition.outputGood.id != goodId )
				{
					continue;
				}

				buildings = @global.ui.mIsoDataMap.getBuildingsForName( buildingDefinition.name );
				if( buildings == null || buildings.Length == 0 )
				{
					continue;
				}

				tempAmount = 0;
				foreach( Building building in buildings )
				{
					// A building without production data gets a null state and is not counted.
					ProductionState state = building.getProductionVO() == null ? null : building.getProductionVO().state;
					if( state == ProductionState.ACTIVE || state == ProductionState.STOPPED_WAITING || state == ProductionState.WAITING )
					{
						activeFactor = 1;
						// Input type 3 weights a building by its field count over the required
						// field amount. Input type 4 uses the external resource efficiency read as
						// a percentage and capped at 1, so 80 gives 0.8 and 150 gives 1. Any other
						// type keeps weight 1.
						switch( productionDefinition.inputType )
						{
							case 3:
								prod = building.getProductionVO();
								if( prod != null )
								{
									activeFactor = prod.fieldCount / ( prod.requiredFarmFieldAmount );
								}
								break;
							case 4:
								prod = building.getProductionVO();
								if( prod != null )
								{
									activeFactor = building.getExternalResourceEfficiencyNotCapped() * 0.01;
									if( activeFactor > 1 )
									{
										activeFactor = 1;
									}
								}
								break;
						}
						tempAmount += activeFactor;
					}
				}

				if( tempAmount > 0 )
				{
					maximumAmount += ( tempAmount * ( 3600d / productionDefinition.productionTime ) * GameSettingsVO.GOODS_MULTIPLIER );
				}
			}

			return maximumAmount;
		}

		/// <summary>
		/// Sums hourly input demand for the good across production definitions that list it as an
		/// input: working buildings × 3600 / productionTime × input amount. Example: 3 buildings,
		/// productionTime 30 and amount 2 give 3 × 120 × 2 = 720. A definition listing the good
		/// twice counts it twice.
		/// </summary>
		public static double getMaxInputNeedForGoodId( int _goodId )
		{
			double maximumAmount = 0;
			Vector<BuildingDefinitionVO> buildingDefinitions;
			ProductionDefinitionVO productionDefinition;
			Vector<Building> buildings;
			double activeCount;

			maximumAmount = 0;

			buildingDefinitions = GameSettingsVO.getBuildingDefinitions();
			foreach( BuildingDefinitionVO buildingDefinition in buildingDefinitions )
			{
				if( buildingDefinition == null || buildingDefinition.definitionProductionID < 1 )
				{
					continue;
				}

				productionDefinition = GameSettingsVO.getProductionDefinitionVO( buildingDefinition.definitionProductionID );
				if( productionDefinition == null || productionDefinition.inputGoodList == null || productionDefinition.inputGoodList.Length == 0 )
				{
					continue;
				}

				foreach( GoodVO goodVO in productionDefinition.inputGoodList )
				{
					if( goodVO.id != _goodId )
					{
						continue;
					}

					buildings = @global.ui.mIsoDataMap.getBuildingsForName( buildingDefinition.name );
					if( buildings == null || buildings.Length == 0 )
					{
						continue;
					}

					activeCount = 0;
					foreach( Building building in buildings )
					{
						// Only active or waiting buildings count, matching the states accepted by
						// getMaxProduction.
						ProductionState state = building.getProductionVO() == null ? null : building.getProductionVO().state;
						if( state == ProductionState.ACTIVE || state == ProductionState.STOPPED_WAITING || state == ProductionState.WAITING )
						{
							activeCount++;
						}
					}

					if( activeCount > 0 )
					{
						maximumAmount += ( activeCount * ( 3600d / productionDefinition.productionTime ) * goodVO.amount );
					}
				}
			}

			return maximumAmount;
		}
	}
}
