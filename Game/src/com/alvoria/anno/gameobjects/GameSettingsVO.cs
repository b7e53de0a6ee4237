/*
 * Loads the game's static configuration from a binary stream and serves it through static lookups
 * by id or name. readExternal is the only place the tables are filled: it reads a run of integer
 * settings, then a fixed sequence of sections, most with a leading count and three ended by a flag
 * byte, and stores each definition in one or more static tables. After the last section it runs
 * initGameSettings, which copies upkeep values onto GUI building models. Every table is static and
 * shared by all instances, so reset must run before a second load or entries from both loads mix.
 * A separate helper group turns the production times of a chain into relative efficiency figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluorineFx.AMF3;
using RalroTix;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.consumption;
using com.alvoria.anno.cost;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.island;
using com.alvoria.anno.map;
using com.alvoria.anno.production;
using com.alvoria.anno.settings;
using com.alvoria.anno.serialization;
using com.alvoria.anno.shop;
using com.alvoria.anno.street;
using com.alvoria.anno.trade;
using com.alvoria.anno.gui;
using flash.net;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.item;
using com.alvoria.anno.avatar;
using com.alvoria.anno.population;
using com.alvoria.anno.landscape;
using com.alvoria.anno.gui.controller;
using com.alvoria.anno.task;
using com.alvoria.anno.techtree;
using com.alvoria.anno.wally;
using com.alvoria.anno.zone;
using com.alvoria.anno.influencearea;
using com.alvoria.anno.monument;
using com.alvoria.anno.logistic;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.ship;
using com.alvoria.anno.achievement;
using com.alvoria.anno.npc;
using com.alvoria.anno.loottable;
using com.alvoria.anno.scoring;
using com.alvoria.anno.usernotification;


namespace com.alvoria.anno.gameobjects
{
	/// <summary>
	/// Instances hold no data of their own: every field is static, so an instance only serves as
	/// the object whose readExternal the serialization layer calls, and all getters are static. The
	/// dictionary getters use an `as` cast, which gives null when the stored value has a different
	/// type.
	/// </summary>
	public class GameSettingsVO : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// XP needed per level, keyed by level; it is readonly, so the static constructor creates
		/// it, and reset empties it with Clear instead of replacing it.
		/// </summary>
		private static readonly Dictionary<int, double> mXpNeededForLevel;
		private static readonly SerializationFactory serializationFactory = SerializationFactory.INSTANCE;
		private static readonly LocaManager lm = LocaManager.getInstance();

		/// <summary>
		/// Ship timing values, filled from the stream by readExternal in this same order.
		/// </summary>
		public static int ShipTimeLeaveIsland;
		public static int ShipTimeEnterIsland;
		public static int ShipTimeLoadingBaseTime;
		public static int ShipTimeLoadingPerTonInMillesecs;

		/// <summary>
		/// Advisor thresholds; the stream stores them in a different order from these declarations
		/// (CoinsLowerThan first), and readExternal follows the stream order.
		/// </summary>
		public static int advisor_LowEffectivity = 0;
		public static int advisor_NegativeBalance_CoinsLowerThan = 0;
		public static int advisor_NegativeBalance_BalanceLowerThan = 0;
		public static int consumptionIntervall = 0;
		public static int GOODS_MULTIPLIER;
		public static int goodsAmounts = 1;
		public static int genericCurrenciesAmount = 0;

		/// <summary>
		/// The nested settings object read first by readExternal; getShopItemGVO and
		/// initShopContent dereference it, so they need a completed load.
		/// </summary>
		public static SettingsVO mSettings;
		public static int monumentMonetizationTimeSkipped = 0;

		public static int ACHIEVEMENT_CATEGORY_UI_VALUE = 4;
		public static int ACHIEVEMENT_CATEGORY_INTERMEDIATE_LEVEL = 5;

		/// <summary>
		/// Lookup tables filled by readExternal and emptied by reset; several definition kinds are
		/// kept under both an id key and a name key, and both keys point to the same instance.
		/// </summary>
		private static flash.utils.Dictionary mActionDefinitions = new flash.utils.Dictionary();
		private static int infoLayerAmount;
		private static flash.utils.Dictionary map_InfoLayerName_InfoLayer = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_InfoLayerId_InfoLayer = new flash.utils.Dictionary();
		public static flash.utils.Dictionary map_IslandSlotPosition_IslandSlotDefinitionVO = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_IslandGenerationConfigName_Configuration = new flash.utils.Dictionary();

		/// <summary>
		/// Highest civ level id seen during loading; it starts at 0, so only positive ids can raise
		/// it.
		/// </summary>
		public static int mMaxCivlevel = 0;
		private static flash.utils.Dictionary map_CivLevelName_CivLevelId = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_CivLevelId_CivLevelName = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_CivLevel_PopulationDefinitionVO = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_NeedName_NeedType = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_NeedType_NeedName = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_ItemDefinitionID_ItemDefinition = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_ItemDefinitionName_ItemDefinition = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_BlockingName_BlockingDefinitionVO = new flash.utils.Dictionary();
		/// <summary>
		/// Vectors whose index is the definition id are padded with null up to the largest id, so
		/// gaps hold null. Other vectors here keep stream order.
		/// </summary>
		public static flash.Vector<LandscapeDefinitionVO> map_LandscapeDefinitions = new flash.Vector<LandscapeDefinitionVO>();
		public static flash.utils.Dictionary mBuildingDefinitionsByName = new flash.utils.Dictionary();
		public static flash.utils.Dictionary mBuildingDefinitionsById = new flash.utils.Dictionary();
		public static flash.Vector<BuildingDefinitionVO> mBuildingDefinitions = new flash.Vector<BuildingDefinitionVO>();
		public static flash.Vector<ExplorationSpotDefinitionVO> map_ExplorationSpotId_ExplorationSpotDefinitionVO = new flash.Vector<ExplorationSpotDefinitionVO>();

		private static flash.utils.Dictionary map_MonumentDefinitionName_MonumentDefinitionVO = new flash.utils.Dictionary();
		public static flash.Vector<TreeDefinitionVO> map_TechTreeId_TechTreeDefinitionVO = new flash.Vector<TreeDefinitionVO>();
		private static flash.utils.Dictionary map_TransporterDefinitionID_TransporterDefinitionVO = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_TransporterDefinitionName_TransporterDefinitionVO = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_TransporterDefinitionLogicType_TransporterDefinitionVO = new flash.utils.Dictionary();
		/// <summary>
		/// Indexed by production id; negative ids never land here, only in the name map.
		/// </summary>
		private static flash.Vector<ProductionDefinitionVO> map_ProductionDefinitionID_ProductionDefinitionVO = new flash.Vector<ProductionDefinitionVO>();
		private static flash.utils.Dictionary map_ProductionDefinitionName_ProductionDefinitionVO = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_InfluenceAreasById = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_InfluenceAreasByName = new flash.utils.Dictionary();
		private static flash.utils.Dictionary mAreaCategoryDefinitionById = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_AvatarCategoryId_AvatarCategoryVO = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_AvatarCategoryId_AvatarCategoryName = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_AvatarCategoryLayerOrderId_AvatarCategoryLayerName = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_AvatarCategoryLayerName_AvatarCategoryLayerOrderId = new flash.utils.Dictionary();

		private static flash.utils.Dictionary mGoodCategories = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_ID_GoodDefinition = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_NAME_GoodDefinition = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_ID_GenericCurrencyDefinition = new flash.utils.Dictionary();
		private static flash.utils.Dictionary map_NAME_GenericCurrencyDefinition = new flash.utils.Dictionary();
		public static flash.utils.Dictionary map_StreetLevel_StreetDefinition = new flash.utils.Dictionary();

		public static flash.utils.Dictionary map_BuildingName_ProductionConfigurationVO = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_ID_NeedDefinitionVO = new flash.utils.Dictionary();
		public static flash.utils.Dictionary map_ID_PopulationConsumptionDefinitionVO = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_ID_InfluenceAreaDefinitionVO = new flash.utils.Dictionary();

		private static flash.utils.Dictionary map_ID_SatisfactionLevelDefinitionVO = new flash.utils.Dictionary();
		public static flash.utils.Dictionary mShipDefinitions = new flash.utils.Dictionary();
		public static flash.utils.Dictionary mAllowedShipEffects = new flash.utils.Dictionary();
		private static flash.utils.Dictionary mNPCDefinitionsByName = new flash.utils.Dictionary();
		private static flash.utils.Dictionary mNPCDefinitionsById = new flash.utils.Dictionary();

		private static flash.utils.Dictionary mUserNotificationCategories = new flash.utils.Dictionary();
		private static flash.utils.Dictionary mUserNotificationDefinitions = new flash.utils.Dictionary();

		public static flash.Vector<TaskDefinitionVO> mTaskDefinitions = new flash.Vector<TaskDefinitionVO>();
		public static flash.utils.Dictionary mMainTaskDefinitions = new flash.utils.Dictionary();

		public static flash.utils.Dictionary map_AchievementDefinitionsByName = new flash.utils.Dictionary();

		private static flash.Vector<IntermediateDefinitionVO> mIntermediateDefintions = new flash.Vector<IntermediateDefinitionVO>();

		private static flash.utils.Dictionary mPublicLoottables = new flash.utils.Dictionary();

		private static flash.utils.Dictionary mScoringDefinitions = new flash.utils.Dictionary();
		private static flash.utils.Dictionary mAchievementCategoriesById = new flash.utils.Dictionary();


		public GameSettingsVO () : base()
		{
		}

		/// <summary>
		/// The readonly XP dictionary has to be created here; Comparers.INT is passed as its key
		/// comparer.
		/// </summary>
		static GameSettingsVO ()
		{
			mXpNeededForLevel = new Dictionary<int, double>(Comparers.INT);
		}

		public static String getResidenceName (int _civLevelID)
		{
			return string.Empty;
		}

		#region Duplicable Members

		/// <summary>
		/// Returns the same instance, not a copy; isDuplicated accordingly reports false.
		/// </summary>
		public VODynamicType duplicate ()
		{
			return this;
		}

		#endregion

		#region VODynamicType Members

		/**
		 *  @inheritDoc
		 */
		public System.Type serializationType ()
		{
			return typeof(GameSettingsVO);
		}

		public bool isDuplicated ()
		{
			return false;
		}
		#endregion

		/******************
		 * Statische Zugriffe für Structs (VO's) aus den mit Struct-Codegeneratoren erzeugten VO-Klassen
		 *****************/

		public static com.alvoria.anno.gui.model.vo.ShopItemGVO getShopItemGVO (int shopItemId)
		{
			// Takes the first shop item whose id matches and converts it; gives null when none
			// matches. mSettings must already be loaded.
			ShopItemVO shopItem = mSettings.shopContent.shopItems.FirstOrDefault (obj => obj.id == shopItemId);
			return shopItem != null ? shopItem.convertToGVO () : null;
		}


		/******************
		 * Statische Zugriffe anderer Art
		 *****************/

		/**
		 * Setzt alle statischen Werte zurück.
		 */
		public static void reset ()
		{
			// Clears every lookup table so a new readExternal starts empty; this must run before
			// reloading, because readExternal only adds or overwrites entries and pushes onto the
			// vectors.
			mActionDefinitions.clear ();
			map_InfoLayerName_InfoLayer.clear ();
			map_InfoLayerId_InfoLayer.clear ();
			map_IslandSlotPosition_IslandSlotDefinitionVO.clear ();
			map_IslandGenerationConfigName_Configuration.clear ();

			map_CivLevelName_CivLevelId.clear ();
			map_CivLevelId_CivLevelName.clear ();
			map_CivLevel_PopulationDefinitionVO.clear ();

			map_NeedName_NeedType.clear ();
			map_NeedType_NeedName.clear ();
			map_ItemDefinitionID_ItemDefinition.clear ();
			map_ItemDefinitionName_ItemDefinition.clear ();
			map_BlockingName_BlockingDefinitionVO.clear ();
			map_LandscapeDefinitions.clear ();
			mBuildingDefinitionsByName.clear ();
			mBuildingDefinitionsById.clear ();
			mBuildingDefinitions.clear ();
			map_ExplorationSpotId_ExplorationSpotDefinitionVO.clear ();
			map_MonumentDefinitionName_MonumentDefinitionVO.clear ();
			map_TechTreeId_TechTreeDefinitionVO.clear ();
			map_TransporterDefinitionID_TransporterDefinitionVO.clear ();
			map_TransporterDefinitionName_TransporterDefinitionVO.clear ();
			map_TransporterDefinitionLogicType_TransporterDefinitionVO.clear ();
			// The production vector is replaced with a new instance rather than cleared;
			// readExternal later grows this new vector from length 0.
			map_ProductionDefinitionID_ProductionDefinitionVO = new flash.Vector<ProductionDefinitionVO> ();
			map_ProductionDefinitionName_ProductionDefinitionVO.clear ();

			map_InfluenceAreasById.clear ();
			map_InfluenceAreasByName.clear ();
			mAreaCategoryDefinitionById.clear ();

			map_AvatarCategoryId_AvatarCategoryVO.clear ();
			map_AvatarCategoryId_AvatarCategoryName.clear ();
			map_AvatarCategoryLayerOrderId_AvatarCategoryLayerName.clear ();
			map_AvatarCategoryLayerName_AvatarCategoryLayerOrderId.clear ();

			mGoodCategories.clear ();
			map_ID_GoodDefinition.clear ();
			map_NAME_GoodDefinition.clear ();
			map_ID_GenericCurrencyDefinition.clear ();
			map_NAME_GenericCurrencyDefinition.clear ();
			map_StreetLevel_StreetDefinition.clear ();

			map_BuildingName_ProductionConfigurationVO.clear ();

			map_ID_NeedDefinitionVO.clear ();
			map_ID_PopulationConsumptionDefinitionVO.clear ();

			map_ID_InfluenceAreaDefinitionVO.clear ();

			map_ID_SatisfactionLevelDefinitionVO.clear ();
			mShipDefinitions.clear ();
			mAllowedShipEffects.clear ();
			mNPCDefinitionsByName.clear ();
			mNPCDefinitionsById.clear ();
			mUserNotificationCategories.clear ();
			mUserNotificationDefinitions.clear ();
			mTaskDefinitions.clear ();
			mMainTaskDefinitions.clear ();
			mXpNeededForLevel.Clear ();
			map_AchievementDefinitionsByName.clear ();
			mIntermediateDefintions.clear ();
			mPublicLoottables.clear ();
			mScoringDefinitions.clear ();
			mAchievementCategoriesById.clear ();
		}


		/**
		 * @param name name des Gebäudes das der Produktion entspricht.
		 */
		public static ProductionDefinitionVO getProductionDefinitionVOByBuildingName (string name)
		{
			// Two lookups: building name to its definition, then its definitionProductionID to the
			// production definition. An unknown building gives null, and so does a production id
			// of 0 or less, through getProductionDefinitionVO.
			var definition = GameSettingsVO.getBuildingDefinitionVO (name);
			return definition != null ? GameSettingsVO.getProductionDefinitionVO (definition.definitionProductionID) : null;
		}

		public static Dictionary<string, float> calculateProductionEfficiencyChain (Dictionary<string, ProductionDefinitionVO> productionChain)
		{
			// Int32.MaxValue comes back when no definition has a positive time, and then the
			// fraction check is skipped.
			int lowestProductionTime = getLowestProductionTime (productionChain);
			int scale = 1; //effizienzendarstellung in halben und nicht ganzen Schritten
			if (lowestProductionTime != Int32.MaxValue) {
				//overprision check
				bool overProductionTimeExists = productionChain.Values.Any (definition => definition != null && definition.productionTime / (float)lowestProductionTime % 1 > 0.00001f);
				if (overProductionTimeExists) {
					scale = 2;
				}
			}
			// Example with scale 2 for times 10 and 15: results are 10/10*2 = 2 and 15/10*2 = 3,
			// so half steps become whole numbers.
			return normalizeProductionTimes (productionChain, lowestProductionTime, scale);
		}

		private static Dictionary<string, float> normalizeProductionTimes (Dictionary<string, ProductionDefinitionVO> productionChain, int lowestProductionTime, int scale)
		{
			Dictionary<string, float> processingDictionary = new Dictionary<string, float> ();
			// Null definitions are left out of the result, while definitions with a time of 0 or
			// less get 0. The result therefore has one entry per non-null input, under the same
			// key. Duplicate keys cannot happen, because the input is itself a dictionary.
			foreach (KeyValuePair<string, ProductionDefinitionVO> productionChainPair in productionChain) {
				if (productionChainPair.Value != null) {
					float normalized = 0;
					if (productionChainPair.Value.productionTime > 0) {
						normalized = (productionChainPair.Value.productionTime / (float)lowestProductionTime) * scale;
					}
					processingDictionary.Add (productionChainPair.Key, normalized);
				}
			}
			return processingDictionary;
		}

		private static int getLowestProductionTime (Dictionary<string, ProductionDefinitionVO> productionChain)
		{
			// Only positive times count; if none exist, Int32.MaxValue is returned as a "no
			// minimum" marker.
			int lowestProductionTime = Int32.MaxValue;
			foreach (ProductionDefinitionVO productionDefinition in productionChain.Values) {
				if (productionDefinition != null) {
					int productionTime = productionDefinition.productionTime;
					if (productionTime > 0 && productionTime < lowestProductionTime) {
						lowestProductionTime = productionTime;
					}
				}
			}
			return lowestProductionTime;
		}

		#region PopulationDefinition


		public static int getXpForNextLevel (int level)
		{
			double neededXp;
			// Returns -1 when the level has no entry. The stored double came from an int in
			// readExternal, so the cast back to int loses nothing.
			return mXpNeededForLevel.TryGetValue (level, out neededXp) ? (int)neededXp : -1;
		}

		public static PopulationDefinitionVO getPopulationDefinition (int _civLevel)
		{
			return GameSettingsVO.map_CivLevel_PopulationDefinitionVO[_civLevel] as PopulationDefinitionVO;
		}


		public static IntermediateDefinitionVO getIntermediateDefinition (String _name)
		{
			// Linear scan in load order; the first definition with an equal name wins, and null
			// comes back when nothing matches.
			foreach (IntermediateDefinitionVO intermediateDefinition in mIntermediateDefintions) {
				if (_name == intermediateDefinition.name) {
					return intermediateDefinition;
				}
			}
			return null;
		}

		public static flash.Vector<IntermediateDefinitionVO> getIntermediateDefinitions ()
		{
			return mIntermediateDefintions;
		}

		public static int getCivLevelID (string name)
		{
			return flash.Object.@int (GameSettingsVO.map_CivLevelName_CivLevelId[name]);
		}

		public static String getCivLevelName (int id)
		{
			return GameSettingsVO.map_CivLevelId_CivLevelName[id] as string;
		}

		public static String getNeedName (int id)
		{
			return GameSettingsVO.map_NeedType_NeedName[id] as string;
		}

		public static NeedDefinitionVO getNeedDefinitionVO (int _needDefinitionID)
		{
			return GameSettingsVO.map_ID_NeedDefinitionVO[_needDefinitionID] as NeedDefinitionVO;
		}

		public static ProductionDefinitionVO getProductionDefinitionVO (int _productionID)
		{
			// Ids of 0 or less give null without indexing, so slot 0 of the padded vector is never
			// returned here even if a definition was loaded with id 0.
			if (_productionID <= 0) {
				return null;
			} else {
				// Positive ids index the vector directly; ids inside the padded range with no
				// definition give null. The vector only reaches the largest loaded id.
				return map_ProductionDefinitionID_ProductionDefinitionVO [_productionID];
			}
		}

		public static ProductionDefinitionVO getProductionDefinitionByName (String _productionName)
		{
			return GameSettingsVO.map_ProductionDefinitionName_ProductionDefinitionVO[_productionName] as ProductionDefinitionVO;
		}

		public static PopulationConsumptionDefinitionVO getPopulationConsumptionDefinitionVO (int _populationConsumptionDefinitionID)
		{
			return GameSettingsVO.map_ID_PopulationConsumptionDefinitionVO[_populationConsumptionDefinitionID] as PopulationConsumptionDefinitionVO;
		}

		public static flash.utils.Dictionary getPopulationDefinitions ()
		{
			return GameSettingsVO.map_CivLevel_PopulationDefinitionVO;
		}
		#endregion
		#region BuildingDefinition

		public static BuildingDefinitionVO getBuildingDefinitionVO (String _buildingDefinitionName)
		{
			return GameSettingsVO.mBuildingDefinitionsByName[_buildingDefinitionName] as BuildingDefinitionVO;
		}

		public static BuildingDefinitionVO getBuildingDefinitionVOUsingId (int _buildingDefinitionId)
		{
			return GameSettingsVO.mBuildingDefinitionsById[_buildingDefinitionId] as BuildingDefinitionVO;
		}

		public static flash.Vector<BuildingDefinitionVO> getBuildingDefinitions ()
		{
			return GameSettingsVO.mBuildingDefinitions;
		}
		#endregion
		#region TransporterDefinition

		public static TransporterDefinitionVO getTransporterDefinitionVOUsingId (int _transporterDefinitionId)
		{
			return GameSettingsVO.map_TransporterDefinitionID_TransporterDefinitionVO[_transporterDefinitionId] as TransporterDefinitionVO;
		}

		public static TransporterDefinitionVO getTransporterDefinitionByLogicTyp (int _transporterDefinitionLogicTypeId)
		{
			return GameSettingsVO.map_TransporterDefinitionLogicType_TransporterDefinitionVO[_transporterDefinitionLogicTypeId] as TransporterDefinitionVO;
		}


		#endregion

		#region GoodDefinition

		public static com.alvoria.anno.good.GoodDefinitionVO getGoodDefinitionUsingId (int goodDefinition)
		{
			return GameSettingsVO.map_ID_GoodDefinition[goodDefinition] as com.alvoria.anno.good.GoodDefinitionVO;
		}

		public static flash.utils.Dictionary getGoodDefinitions ()
		{
			return map_ID_GoodDefinition;
		}

		public static com.alvoria.anno.good.GoodDefinitionVO getGoodDefinitionUsingName (String _goodName)
		{
			return GameSettingsVO.map_NAME_GoodDefinition[_goodName] as com.alvoria.anno.good.GoodDefinitionVO;
		}

		#endregion
		#region GenericCurrencyDefinition

		public static com.alvoria.anno.genericcurrency.GenericCurrencyDefinitionVO getGenericCurrencyDefinitionUsingId (int genericCurrencyDefinitionId)
		{
			return GameSettingsVO.map_ID_GenericCurrencyDefinition[genericCurrencyDefinitionId] as com.alvoria.anno.genericcurrency.GenericCurrencyDefinitionVO;
		}

		public static com.alvoria.anno.genericcurrency.GenericCurrencyDefinitionVO
		getGenericCurrencyDefinitionUsingName (string genericCurrencyDefinitionName)
		{
			return GameSettingsVO.map_NAME_GenericCurrencyDefinition[genericCurrencyDefinitionName] as com.alvoria.anno.genericcurrency.GenericCurrencyDefinitionVO;
		}

		#endregion

		#region StreetDefinition
		public static StreetDefinitionVO getStreetDefinitionForName (String _name)
		{
			// Linear scan over the values of a table that readExternal keys by street definition
			// id; the first name match is returned, and null if none matches.
			foreach (StreetDefinitionVO streetDefinition in GameSettingsVO.map_StreetLevel_StreetDefinition.Values) {
				if (streetDefinition.name == _name) {
					return streetDefinition;
				}
			}

			return null;
		}
		public static StreetDefinitionVO getStreetDefinition (int _id)
		{
			return GameSettingsVO.map_StreetLevel_StreetDefinition[_id] as StreetDefinitionVO;
		}
		#endregion

		#region IslandGenerationConfig
		public static IslandGenerationConfigVO getIslandGenerationConfig (String name)
		{
			return GameSettingsVO.map_IslandGenerationConfigName_Configuration [name] as IslandGenerationConfigVO;
		}
		#endregion


		/** Serialization **/

		public virtual void writeExternal (IDataOutput output)
		{
		}


		public virtual void initGameSettings (SettingsVO _setting)
		{
			// Every building in @global.buildingsByName must have a loaded definition of the same
			// name; a missing one makes getBuildingDefinitionVO return null and the upkeep access
			// throw.
			foreach (BuildingGVO buildingGVO in @global.buildingsByName.Values) {
				var definition = getBuildingDefinitionVO (buildingGVO.name);
				buildingGVO.upkeepCosts = definition.upkeep;
			}

			// Runs after the upkeep copy and is the last step of a load.
			WallyController.initWallyColorTransform ();
		}

		public virtual void readExternal (IDataInput input)
		{

			// read the static values
			GameSettingsVO.mSettings = ((SettingsVO)readDynamicObject (input));
			GameSettingsVO.ShipTimeLeaveIsland = input.readInt ();
			GameSettingsVO.ShipTimeEnterIsland = input.readInt ();
			GameSettingsVO.ShipTimeLoadingBaseTime = input.readInt ();
			GameSettingsVO.ShipTimeLoadingPerTonInMillesecs = input.readInt ();


			// These three reads follow stream order, which differs from the field declaration
			// order; swapping them would assign the values to the wrong thresholds.
			GameSettingsVO.advisor_NegativeBalance_CoinsLowerThan = input.readInt ();
			GameSettingsVO.advisor_LowEffectivity = input.readInt ();
			GameSettingsVO.advisor_NegativeBalance_BalanceLowerThan = input.readInt ();

			GameSettingsVO.consumptionIntervall = input.readInt ();
			GameSettingsVO.GOODS_MULTIPLIER = input.readInt ();
			GameSettingsVO.goodsAmounts = input.readInt ();
			GameSettingsVO.genericCurrenciesAmount = input.readInt ();

			GameSettingsVO.monumentMonetizationTimeSkipped = input.readInt ();


			int i = 0;

			/*************************/
			/* static content pointer map */
			/*************************/

			// good category
			int len = input.readInt ();
			// Each section below reads a count first and then that many entries. The sections must
			// be read in exactly this sequence, because the stream has no section markers. A
			// section added or moved here must match the writer, or every later read is
			// misaligned.
			i = 0;
			for (; i < len; i ++) {
				var category = new com.alvoria.anno.good.GoodCategoryVO ();
				category.readExternal (input);
				mGoodCategories[category.id] = category;
			}

			// good definition
			len = input.readInt ();
			i = 0;
			for (; i < len; i ++) {
				var definition = new com.alvoria.anno.good.GoodDefinitionVO ();
				definition.readExternal (input);
				// Goods are registered under both id and name; a repeated id or name overwrites
				// the earlier entry.
				map_ID_GoodDefinition[definition.id] = definition;
				map_NAME_GoodDefinition[definition.name] = definition;
			}

			// generic currency definition
			len = input.readInt ();
			i = 0;
			for (; i < len; i ++) {
				var definition = new com.alvoria.anno.genericcurrency.GenericCurrencyDefinitionVO ();
				definition.readExternal (input);
				map_ID_GenericCurrencyDefinition[definition.id] = definition;
				map_NAME_GenericCurrencyDefinition[definition.name] = definition;
			}


			len = input.readInt ();
			i = 0;
			for (; i < len; i ++) {
				var islandConfig = new IslandGenerationConfigVO ();
				islandConfig.readExternal (input);
				// Island generation configs are keyed only by name and read through
				// getIslandGenerationConfig.
				map_IslandGenerationConfigName_Configuration[islandConfig.name] = islandConfig;
			}

			// civLevel -> civLevelID map
			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				// Each civ level entry is an int id followed by a UTF name; both directions are
				// stored, and mMaxCivlevel keeps the largest id. Example: ids 1, 3, 2 leave it at
				// 3.
				var civLevelID = input.readInt ();
				var name = input.readUTF ();
				map_CivLevelId_CivLevelName[civLevelID] = name;
				map_CivLevelName_CivLevelId[name] = civLevelID;

				if (civLevelID > mMaxCivlevel) {
					mMaxCivlevel = civLevelID;
				}
			}

			// need -> needID map
			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				// Only the id-to-name direction is filled here; map_NeedName_NeedType stays empty
				// after a load.
				var needID = input.readInt ();
				var name = input.readUTF ();
				map_NeedType_NeedName[needID] = name;
			}

			//layerOrderId - layerName
			len = input.readInt ();
			i = 0;
			for (; i < len; i ++) {
				var layerOrderId = input.readInt ();
				var name = input.readUTF ();
				map_AvatarCategoryLayerOrderId_AvatarCategoryLayerName[layerOrderId] = name;
				map_AvatarCategoryLayerName_AvatarCategoryLayerOrderId[name] = layerOrderId;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var residentDefinition = new PopulationDefinitionVO ();
				residentDefinition.readExternal (input);
				// Population definitions are keyed by civ level. Each one's needs are registered
				// at once, which also fills the consumption-definition table, so
				// getNeedDefinitionVO and getPopulationConsumptionDefinitionVO depend on this
				// section.
				map_CivLevel_PopulationDefinitionVO [residentDefinition.civLevel] = residentDefinition;
				foreach (NeedDefinitionVO needDefinition in residentDefinition.relativeNeedDefinitionVOs) {
					registerNeed (needDefinition);
				}
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				// Sections read through readDynamicObject and then dereference the result need a
				// present-object flag for every entry; a null marker here would throw on the
				// member access.
				var blocking = (BlockingDefinitionVO)readDynamicObject (input);
				map_BlockingName_BlockingDefinitionVO[blocking.name] = blocking;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = new BuildingDefinitionVO ();
				definition.readExternal (input);

				// Building definitions go through setBuildingDefinition, which fills the id map,
				// the name map and the ordered list together.
				setBuildingDefinition (definition);
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = new ExplorationSpotDefinitionVO ();
				definition.readExternal (input);
				
				// Exploration spots and tech trees go into id-indexed vectors through helpers that
				// pad the vector with null.
				setExplorationSpotDefinitionVO (definition);
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var monumentDefinitionVO = (MonumentDefinitionVO)readDynamicObject (input);
				map_MonumentDefinitionName_MonumentDefinitionVO[monumentDefinitionVO.name] = monumentDefinitionVO;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = new TreeDefinitionVO ();
				definition.readExternal (input);

				setTechTreeDefinitionVO (definition);
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = ((TransporterDefinitionVO)readDynamicObject (input));
				map_TransporterDefinitionID_TransporterDefinitionVO[definition.id] = definition;
				map_TransporterDefinitionName_TransporterDefinitionVO[definition.name] = definition;
				// Transporters are indexed three ways. If two transporters share a logicType, the
				// later one wins in that map.
				map_TransporterDefinitionLogicType_TransporterDefinitionVO[definition.logicType] = definition;
			}


			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = (ItemDefinitionVO)readDynamicObject (input);
				map_ItemDefinitionID_ItemDefinition[definition.id] = definition;
				map_ItemDefinitionName_ItemDefinition[definition.name] = definition;
			}


			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = ((ProductionDefinitionVO)readDynamicObject (input));
				// Negative ids skip the vector and are only stored by name. Example: vector length
				// 3 and id 5 push nulls at indices 3, 4 and 5, giving length 6, and then index 5
				// is set.
				if (definition.id >= 0) {
					if (definition.id >= GameSettingsVO.map_ProductionDefinitionID_ProductionDefinitionVO.Length) {
						int oldLength = GameSettingsVO.map_ProductionDefinitionID_ProductionDefinitionVO.Length;
						for (int extendMapCounter = oldLength; extendMapCounter <= definition.id; extendMapCounter++) {
							GameSettingsVO.map_ProductionDefinitionID_ProductionDefinitionVO.push (null);
						}
					}
					map_ProductionDefinitionID_ProductionDefinitionVO [definition.id] = definition;
				}
				map_ProductionDefinitionName_ProductionDefinitionVO [definition.name] = definition;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var areaCategory = (AreaCategoryDefinitionVO)readDynamicObject (input);
				mAreaCategoryDefinitionById[areaCategory.categoryId] = areaCategory;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var area = (AreaDefinitionVO)readDynamicObject (input);
				map_InfluenceAreasById[area.areaId] = area;
				map_InfluenceAreasByName[area.name] = area;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var avatarCategory = (AvatarCategoryVO)readDynamicObject (input);
				// The VO map is keyed by priorityId while the name map is keyed by id, so the two
				// maps need not share keys.
				map_AvatarCategoryId_AvatarCategoryVO[avatarCategory.priorityId] = avatarCategory;
				map_AvatarCategoryId_AvatarCategoryName[avatarCategory.id] = avatarCategory.name;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var streetDefinition = (StreetDefinitionVO)readDynamicObject (input);
				map_StreetLevel_StreetDefinition[streetDefinition.id] = streetDefinition;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var action = (com.alvoria.anno.item.ActionDefinitionVO)readDynamicObject (input);
				mActionDefinitions[action.id] = action;
			}

			// The info layer count is kept in a field rather than in len, and each layer is stored
			// by its type and by its id.
			GameSettingsVO.infoLayerAmount = input.readInt ();
			for (i = 0; i < GameSettingsVO.infoLayerAmount; i++) {
				var layerDefinition = (InfoLayerDefinitionVO)readDynamicObject (input);
				map_InfoLayerName_InfoLayer[layerDefinition.type] = layerDefinition;
				map_InfoLayerId_InfoLayer[layerDefinition.id] = layerDefinition;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var slot = (IslandSlotDefinitionVO)readDynamicObject (input);
				map_IslandSlotPosition_IslandSlotDefinitionVO[slot.position] = slot;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var intermediateDefinition = (IntermediateDefinitionVO)readDynamicObject (input);
				// Intermediate definitions keep stream order; getIntermediateDefinition searches
				// them by name.
				mIntermediateDefintions.push (intermediateDefinition);
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var shipDef = (ShipDefinitionVO)readDynamicObject (input);
				mShipDefinitions[shipDef.id] = shipDef;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var allowShipEffectsVO = (AllowShipEffectsVO)readDynamicObject (input);
				// Ship effect permissions are keyed by task type, one entry per type; a later
				// entry with the same type replaces the earlier one.
				mAllowedShipEffects[allowShipEffectsVO.taskType] = allowShipEffectsVO;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var productionConfigurationVO = (ProductionConfigurationVO)readDynamicObject (input);
				// Production configurations are keyed by the name of the producing building.
				map_BuildingName_ProductionConfigurationVO[productionConfigurationVO.productionFacilityName] = productionConfigurationVO;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var npc = (NPCDefinitionVO)readDynamicObject (input);
				mNPCDefinitionsByName[npc.name] = npc;
				mNPCDefinitionsById[npc.id] = npc;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var landscapeDefinition = (LandscapeDefinitionVO)readDynamicObject (input);
				map_LandscapeDefinitions.push (landscapeDefinition);
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var category = (UserNotificationCategoryDefinitionVO)readDynamicObject (input);
				mUserNotificationCategories[category.id] = category;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = (UserNotificationDefinitionVO)readDynamicObject (input);
				mUserNotificationDefinitions[definition.messageId] = definition;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var taskDefinition = (TaskDefinitionVO)readDynamicObject (input);
				mTaskDefinitions.push (taskDefinition);
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				// Each entry is two persisted ids that become a task type and its main category;
				// calculateShipCategory reads this map.
				var type = TaskType.byPersistId (input.readInt ());
				var category = TaskCategory.byPersistId (input.readInt ());
				mMainTaskDefinitions[type] = category;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var level = input.readInt ();
				var xp = input.readInt ();
				// XP values arrive as ints and are stored as doubles keyed by level.
				mXpNeededForLevel[level] = xp;
			}

			// This section and the two after the achievement definitions have no count. A byte of
			// 1 before an entry means another entry follows, and any other byte ends the section.
			// Example: bytes 1, entry, 1, entry, 0 read two entries.
			while (input.readByte () == 1) {
				var category = new AchievementCategoryDefinitionVO ();
				category.readExternal (input);
				mAchievementCategoriesById[category.id] = category;
			}

			len = input.readInt ();
			i = 0;
			for (; i < len; i++) {
				var definition = (AchievementDefinitionVO)readDynamicObject (input);
				map_AchievementDefinitionsByName[definition.name] = definition;
			}

			while (input.readByte () == 1) {
				var definition = new LoottableGroupVO ();
				definition.readExternal (input);
				mPublicLoottables[definition.name] = definition;
			}

			while (input.readByte () == 1) {
				var definition = new ScoringDefinitionVO ();
				definition.readExternal (input);
				mScoringDefinitions[definition.scoringTable] = definition;
			}

			// The cost converter reads its own trailing data from the same stream, so it has to
			// come after the scoring section.
			CostToRubieConverter.readExternal (input);

			// Runs only after every section is loaded, because it looks up building definitions by
			// name.
			initGameSettings (GameSettingsVO.mSettings);
		}


		public static void setBuildingDefinition (BuildingDefinitionVO def)
		{
			// Both maps overwrite on a repeated id or name, but the list gains an entry on every
			// call, so registering a building twice leaves it in getBuildingDefinitions twice.
			GameSettingsVO.mBuildingDefinitionsById[def.id] = def;
			GameSettingsVO.mBuildingDefinitionsByName[def.name] = def;
			GameSettingsVO.mBuildingDefinitions.push (def);
		}

		public static void setExplorationSpotDefinitionVO (ExplorationSpotDefinitionVO explorationSpotDefinitionVO)
		{
			// Negative ids are dropped silently. Otherwise the vector is padded with null up to
			// the id and the slot is overwritten, so a repeated id replaces the earlier
			// definition.
			if (explorationSpotDefinitionVO.id >= 0) {
				if (explorationSpotDefinitionVO.id >= GameSettingsVO.map_ExplorationSpotId_ExplorationSpotDefinitionVO.Length) {
					int oldLength = GameSettingsVO.map_ExplorationSpotId_ExplorationSpotDefinitionVO.Length;
					for (int extendMapCounter = oldLength; extendMapCounter <= explorationSpotDefinitionVO.id; extendMapCounter++) {
						GameSettingsVO.map_ExplorationSpotId_ExplorationSpotDefinitionVO.push (null);
					}
				}
				GameSettingsVO.map_ExplorationSpotId_ExplorationSpotDefinitionVO[explorationSpotDefinitionVO.id] = explorationSpotDefinitionVO;
			}
		}

		public static void setTechTreeDefinitionVO (TreeDefinitionVO techTreeDefinitionVO)
		{
			// Same padding rule as for exploration spots. Example: an empty vector and id 2 push
			// three nulls, and then index 2 is set.
			if (techTreeDefinitionVO.id >= 0) {
				if (techTreeDefinitionVO.id >= GameSettingsVO.map_TechTreeId_TechTreeDefinitionVO.Length) {
					int oldLength = GameSettingsVO.map_TechTreeId_TechTreeDefinitionVO.Length;
					for (int extendMapCounter = oldLength; extendMapCounter <= techTreeDefinitionVO.id; extendMapCounter++) {
						GameSettingsVO.map_TechTreeId_TechTreeDefinitionVO.push (null);
					}
				}
				GameSettingsVO.map_TechTreeId_TechTreeDefinitionVO[techTreeDefinitionVO.id] = techTreeDefinitionVO;
			}
		}
		#region UserNotification
		public static UserNotificationDefinitionVO getUserNotificationDefinition (String _messageId)
		{
			return mUserNotificationDefinitions [_messageId] as UserNotificationDefinitionVO;
		}
		#endregion


		public static void initShopContent ()
		{
			var gameFacade = ApplicationFacade.getInstance () as ApplicationFacade;
			// Passes the shop content from the loaded settings to the shop proxy; mSettings must
			// be set by readExternal first.
			ShopProxy.getInstance ().updateShopContent (mSettings.shopContent);
		}
		#region NPC
		public static NPCDefinitionVO getNPCDefinitionByName (String _npc)
		{
			return mNPCDefinitionsByName [_npc] as NPCDefinitionVO;
		}

		public static NPCDefinitionVO getNPCDefinitionById (int _npc)
		{
			return mNPCDefinitionsById [_npc] as NPCDefinitionVO;
		}

		public static AITradeDefinitionVO getAITradeDefinition (String _npc, int definitionId)
		{
			// Returns null when the NPC name is unknown or none of its trade definitions has the
			// given id; otherwise the first match in list order.
			var npcDefinition = getNPCDefinitionByName (_npc);
			if (npcDefinition == null) {
				return null;
			}
			foreach (AITradeDefinitionVO aITradeDefinition in npcDefinition.tradeDefinitions) {
				if (aITradeDefinition.id == definitionId) {
					return aITradeDefinition;
				}
			}
			return null;
		}


		#endregion
		#region Ship

		public static ShipDefinitionVO getShipDefinition (int _id)
		{
			return mShipDefinitions [_id] as ShipDefinitionVO;
		}

		public static ShipDefinitionVO getShipDefinitionForName (String _name)
		{
			// Linear scan over ship definitions stored by id, returning the first with an equal
			// name.
			foreach (ShipDefinitionVO def in mShipDefinitions.Values) {
				if (_name == def.name) {
					return def;
				}
			}
			return null;
		}

		#endregion

		#region Influence-Areas

		public static AreaDefinitionVO getAreaDefinition (int _id)
		{
			return map_InfluenceAreasById [_id] as AreaDefinitionVO;
		}

		public static AreaDefinitionVO getAreaDefinitionByName (String _name)
		{
			return map_InfluenceAreasByName [_name] as AreaDefinitionVO;
		}

		public static flash.utils.Dictionary getAreaCategoryDefinitions ()
		{
			return mAreaCategoryDefinitionById;
		}

		#endregion

		#region INFO LAYER
		public static InfoLayerDefinitionVO getInfoLayerDefinitionVO(InfoLayerType _infoLayerType) {
			// The table is keyed by the layer's type value as read in readExternal, so an
			// InfoLayerType argument finds the matching entry.
			return GameSettingsVO.map_InfoLayerName_InfoLayer[_infoLayerType] as InfoLayerDefinitionVO;
		}

		#endregion

		#region Categories
		public static flash.utils.Dictionary getAvatarCategories ()
		{
			return  map_AvatarCategoryId_AvatarCategoryVO;
		}
		public static flash.utils.Dictionary getAvatarCategoryLayerNames ()
		{
			return  map_AvatarCategoryLayerOrderId_AvatarCategoryLayerName;
		}
		public static int getAvatarCategoryLayerId (string name)
		{
			return flash.Object.@int (map_AvatarCategoryLayerName_AvatarCategoryLayerOrderId[name]);
		}

		#endregion

		#region Actions
		public static com.alvoria.anno.item.ActionDefinitionVO getActionDefinition (int _actionTypeID)
		{
			return mActionDefinitions [_actionTypeID] as ActionDefinitionVO;
		}
		#endregion

		#region Need

		private static void registerNeed (NeedDefinitionVO needDefinitionVO)
		{
			// Stores the need under its id, then each of its population consumption definitions
			// under its own id; repeated ids across civ levels overwrite earlier entries.
			registerDefinition (map_ID_NeedDefinitionVO, needDefinitionVO, needDefinitionVO.id);
			foreach (PopulationConsumptionDefinitionVO populationConsumptionDefinition in needDefinitionVO.populationConsumptionDefinitionVOs) {

				registerDefinition (map_ID_PopulationConsumptionDefinitionVO, populationConsumptionDefinition,
					populationConsumptionDefinition.id);
			}
		}

		#endregion

		#region Task

		public static TaskCategory calculateShipCategory (TaskType taskType)
		{
			// A task type with no main category entry, or whose value is not a TaskCategory, falls
			// back to TaskCategory.NONE.
			var mainCategory = mMainTaskDefinitions[taskType] as TaskCategory;
			if (mainCategory != null) {
				return mainCategory;
			}
			return TaskCategory.NONE;
		}

		public static string calculateShipCapabilities (TaskType taskType)
		{
			var names = "";
			// Appends a label for every task definition of the given type, each followed by ", ".
			// The label is text from lm in group "LAB", under a key of "ShipCommand" plus the
			// category name.
			for (int i = 0; i < mTaskDefinitions.Length; i++) {
				if (mTaskDefinitions[i].type == taskType) {
					names += lm.getText ("LAB", "ShipCommand" + mTaskDefinitions[i].category.name) + ", ";
				}
			}
			// Cuts the trailing ", ". Example: labels A and B build "A, B, ", and the slice to
			// Length - 2 leaves "A, B".
			names = flash.String.slice (names, 0, names.Length - 2);
			return names;
		}

		private static void registerDefinition (flash.utils.Dictionary map_ID_DefinitionVO,
		                                        VODynamicType definitionVO, int id)
		{
			// Plain assignment, so a repeated id keeps the last definition registered.
			map_ID_DefinitionVO [id] = definitionVO;
		}



		#endregion
		#region ItemDefinition

		public static ItemDefinitionVO getItemDefinitionVOFromId (int _itemDefinitionId)
		{
			return map_ItemDefinitionID_ItemDefinition [_itemDefinitionId] as ItemDefinitionVO;
		}

		public static ItemDefinitionVO getItemDefinitionVOFromName (String _itemDefinitionName)
		{
			return map_ItemDefinitionName_ItemDefinition [_itemDefinitionName] as ItemDefinitionVO;
		}
		#endregion
		/************************
		 * CUSTOM WRITING AND READING
		 *************************/
		#region special item definition getter
		public static ItemDefinitionVO getItemDefinitionByBuildingId (String buildingId)
		{
			// Scans every item definition for a "BuildBuilding" action whose values contain the
			// building id. The first match reached while enumerating the keys is returned, and
			// null if none matches. Each stored value must be an ItemDefinitionVO, or the
			// findAction call throws.
			foreach (object itemDefinitionId in map_ItemDefinitionID_ItemDefinition.Keys) {
				ItemDefinitionVO itemDefinition = map_ItemDefinitionID_ItemDefinition [itemDefinitionId] as ItemDefinitionVO;
				ActionVO action = itemDefinition.findAction ("BuildBuilding");
				if (action != null) {
					foreach (ActionValuesVO actionValue in action.values) {
						if (actionValue.value == buildingId) {
							return itemDefinition;
						}
					}
				}
			}
			return null;
		}
		#endregion
		protected virtual VODynamicType readDynamicObject (IDataInput input)
		{
			// Object format: a presence byte; when present, a short type id that the serialization
			// factory turns into an instance, which then reads its own fields from the same
			// stream.
			if (readNullableObject (input)) {
				int definitionId = input.readShort ();
				VODynamicType dynamicObject = serializationFactory.instantiate (definitionId);

				dynamicObject.readExternal (input);
				return dynamicObject;
			}
			return null;
		}

		protected virtual bool readNullableObject (IDataInput input)
		{
			// Only a 0 byte means "no object"; any other byte value counts as present.
			if (input.readByte () == 0) {
				return false;
			}
			return true;
		}

		public static AchievementDefinitionVO getAchievementDefinition (string name)
		{
			return map_AchievementDefinitionsByName[name] as AchievementDefinitionVO;
		}

		public static ScoringDefinitionVO getScoringDefinition (ScoringTable _table)
		{
			return mScoringDefinitions[_table] as ScoringDefinitionVO;
		}

		public static LoottableGroupVO getLoottable (string name)
		{
			return mPublicLoottables[name] as LoottableGroupVO;
		}

		public static AchievementCategoryDefinitionVO getAchievementCategoryDefinition (int categoryId)
		{
			return mAchievementCategoriesById[categoryId] as AchievementCategoryDefinitionVO;
		}

		public static int getMaxCivLevel ()
		{
			// Reflects the highest civ level id read by readExternal, or 0 if no positive id was
			// loaded.
			return mMaxCivlevel;
		}
	}
}
