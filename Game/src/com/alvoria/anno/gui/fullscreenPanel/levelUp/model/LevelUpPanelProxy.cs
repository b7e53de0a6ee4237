/*
 * Builds the data for the city and player level-up panels and lets the panel page through other
 * levels. A running quest opens the panel through getCityLevelUpData or getPlayerLevelUpData. Each
 * first calls initLevelUpHistoryIndex to record the current level's index and name, and the parse
 * methods read that name, so the call must come first. The navigation methods move a separate
 * history index and rebuild the data, then send a SHOW_HISTORY notification. The data comes from
 * the stored quest when the index points at the current level, and from game definitions
 * otherwise. Both panel types share the one stored quest.
 */
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.population;
using com.alvoria.anno.quest;
using flash;
using com.alvoria.util;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.components;
using com.alvoria.anno.zone;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using mx.collections;
using com.alvoria.anno.consumption;
using com.alvoria.anno.component;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.fullscreenPanel.levelUp;
using PureMVC.Patterns;
using com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.achievement;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.item;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp.model 
{
	public class LevelUpPanelProxy : Proxy 
	{
		public const string NAME = "LevelUpPanelProxy";
		
		/// <summary>
		/// Page size for the player level list; the page start in parseUnlockedLevels is stepped by
		/// a literal 10, so the two values must agree.
		/// </summary>
		private const int PLAYER_MAX_UNLOCKED_LEVELS_PER_PAGE = 10;

        private LocaManager loca
        {
            get
            {
                return LocaManager.getInstance();
            }
        }

		private RunningQuestVO _runningQuestVO;
		
		public RunningQuestVO runningQuest 
		{
			get { return _runningQuestVO; }
		}
		
		/// <summary>
		/// City level that the panel shows while browsing, as an intermediateLevelIndex; the next
		/// and previous methods move it.
		/// </summary>
		private uint _historyCityLevelUpIndex;
		
		public uint historyCityLevelUpIndex 
		{
			get { return _historyCityLevelUpIndex; }
		}
		
		/// <summary>
		/// Player counterpart of the browsing index, holding the level number read from the digits
		/// of the level name.
		/// </summary>
		private uint _historyPlayerLevelUpIndex;
		
		public uint historyPlayerLevelUpIndex 
		{
			get { return _historyPlayerLevelUpIndex; }
		}
		
		/// <summary>
		/// City level of the running quest; getInitLevelUpData returns browsing to this index.
		/// </summary>
		private uint _currentCityLevelUpIndex;
		
		public uint currentCityLevelUpIndex 
		{
			get { return _currentCityLevelUpIndex; }
		}
		
		/// <summary>
		/// Level number of the running player quest; it changes only when initLevelUpHistoryIndex
		/// runs with initCurrentLevelUpIndex true.
		/// </summary>
		private uint _currentPlayerLevelUpIndex;
		
		public uint currentPlayerLevelUpIndex 
		{
			get { return _currentPlayerLevelUpIndex; }
		}
		
		/// <summary>
		/// Cache that maps a base civ level ID to its sublevel count; getCivLevelSubLevelCount
		/// fills it lazily and nothing clears it.
		/// </summary>
		private Object _civLevelSublevelCount = new AssociativeArray();

        /// <summary>
        /// Name of the running city quest's level; the parse methods compare every level against
        /// it, so it must be set before they run.
        /// </summary>
        private string _currentCityLevelUpLevelName;

        /// <summary>
        /// Player counterpart, read for the XP comparisons in the player parse methods.
        /// </summary>
        private string _currentPlayerLevelUpLevelName;

		/// <summary>
		/// proxyName is not passed on; the proxy always registers under NAME.
		/// </summary>
		public LevelUpPanelProxy(string proxyName = null, Object data = null) : base(NAME, data) {}
		
		public virtual void getCityLevelUpData(RunningQuestVO runningQuestVO)
        {
            CityLevelUpGVO cityLevelUpGVO = null;

            // Only a different quest rebuilds the data and opens the panel; passing the stored
            // quest again does nothing. The quest must be non-null, because its definition is read
            // right away.
            if (runningQuestVO != _runningQuestVO)
            {
                _runningQuestVO = runningQuestVO;
                // Must run before parsing, because parsing reads the current level name set here.
                initLevelUpHistoryIndex(runningQuestVO.getDefinition().name, "cityLevelUp");
                cityLevelUpGVO = parseCityLevelUpData(runningQuestVO);
                cityLevelUpGVO.runningQuestVO = runningQuestVO;
                sendNotification("ViewPanel", new PanelGVO(LevelUpPanelNotifications.SHOW_CITY_LEVEL_UP_PANEL, cityLevelUpGVO, true, false, false));
            }
        }
		
		public virtual void getPlayerLevelUpData(RunningQuestVO runningQuestVO)
        {
            PlayerLevelUpGVO playerLevelUpGVO = null;

            // The stored quest is shared with the city path, so alternating between city and
            // player quests rebuilds the data each time.
            if (runningQuestVO != _runningQuestVO)
            {
                _runningQuestVO = runningQuestVO;
                initLevelUpHistoryIndex(runningQuestVO.getDefinition().name, "playerLevelLevelUp");
                playerLevelUpGVO = parsePlayerLevelUpData(runningQuestVO);

                playerLevelUpGVO.runningQuestVO = runningQuestVO;
                sendNotification("ViewPanel", new PanelGVO(LevelUpPanelNotifications.SHOW_PLAYER_LEVEL_UP_PANEL, playerLevelUpGVO, true, false, false));
            }
        }
		
		public virtual void getNextLevelUpData(string levelUpType)
        {
            // Any type other than "cityLevelUp" is handled as a player level-up; the index moves
            // by one and the panel is refreshed at the new index.
            if (levelUpType == "cityLevelUp")
            {
                _historyCityLevelUpIndex++;
                getCityLevelUpByIndex();
            }
            else
            {
                _historyPlayerLevelUpIndex++;
                getPlayerLevelUpByIndex();
            }
        }
		
		public virtual void getPreviousLevelUpData(string levelUpType)
        {
            if (levelUpType == "cityLevelUp")
            {
                _historyCityLevelUpIndex--;
                getCityLevelUpByIndex();
            }
            else
            {
                _historyPlayerLevelUpIndex--;
                getPlayerLevelUpByIndex();
            }
        }
		
		/// <summary>
		/// Brings browsing back to the running quest's level, sending an update only when the panel
		/// shows another level.
		/// </summary>
		public virtual void getInitLevelUpData(string levelUpType)
        {
            if (levelUpType == "cityLevelUp") 
            {
                if (_historyCityLevelUpIndex != _currentCityLevelUpIndex)
                {
                    _historyCityLevelUpIndex = _currentCityLevelUpIndex;
                    getCityLevelUpByIndex();
                }
            }
            else if (_historyPlayerLevelUpIndex != _currentPlayerLevelUpIndex) 
            {
                _historyPlayerLevelUpIndex = _currentPlayerLevelUpIndex;
                getPlayerLevelUpByIndex();
            }
        }
		
		public virtual void getLevelUpDataByLevelName(string levelName, string levelUpType)
        {
            // Passing false moves only the history index to the named level, leaving the current
            // level and its name as the running quest set them.
            initLevelUpHistoryIndex(levelName, levelUpType, false);

            if (levelUpType == "cityLevelUp")
            {
                getCityLevelUpByIndex();
            }
            else
            {
                getPlayerLevelUpByIndex();
            }
        }
		
		private void getCityLevelUpByIndex()
        {
            CityLevelUpGVO cityLevelUpGVO = null;

            // At the current level with a stored quest, data comes from the live quest, so rewards
            // are read from the quest's items; any other index is rebuilt from definitions with no
            // quest.
            if (_historyCityLevelUpIndex == _currentCityLevelUpIndex && Object.@bool(_runningQuestVO))
            {
                cityLevelUpGVO = parseCityLevelUpData(_runningQuestVO);
            }
            else
                cityLevelUpGVO = getCityLevelUpGVOByHistoryIndex(Object.@int(_historyCityLevelUpIndex));

            // Sent as a history notification rather than "ViewPanel", so it updates a panel that
            // is already open.
            sendNotification(LevelUpPanelNotifications.SHOW_HISTORY_CITY_LEVEL_UP_PANEL, cityLevelUpGVO);
        }
		
		private void getPlayerLevelUpByIndex()
        {
            PlayerLevelUpGVO playerLevelUpGVO = null;

            if (_historyPlayerLevelUpIndex == _currentPlayerLevelUpIndex && Object.@bool(_runningQuestVO))
            {
                playerLevelUpGVO = parsePlayerLevelUpData(_runningQuestVO);
            }
            else
                playerLevelUpGVO = getPlayerLevelUpGVOByHistoryIndex(_historyPlayerLevelUpIndex);
			
			sendNotification(LevelUpPanelNotifications.SHOW_HISTORY_PLAYER_LEVEL_UP_PANEL, playerLevelUpGVO);
        }
		
		/// <summary>
		/// Takes the level name from the quest or, with no quest, from historyQuestName. The
		/// threshold comes from POPULATION_THRESHOLDS when Object.@bool treats its entry as true,
		/// otherwise from the definition's amount. The level counts as reached when the current
		/// level's intermediateLevelIndex is at least the displayed one's; for example, current 5
		/// and displayed 3 give true.
		/// </summary>
		public virtual CityLevelUpGVO parseCityLevelUpData(RunningQuestVO runningQuestVO, string historyQuestName = null) 
		{
            string questName = Object.@bool(runningQuestVO) ? runningQuestVO.getDefinition().name : historyQuestName;
			Vector<LevelUpUnlockedLevelGVO> unlockedLevelGVOs = parseUnlockedLevels("cityLevelUp", questName);
			Vector<GoodDefinitionVO> needs = parseNeeds(questName);
			Vector<LevelUpUnlockingVO> unlockings = parseUnlockings(questName);
			Vector<BuildingGVO> buildingGVOs = parseBuildings(questName);
			double unlockingTime = parseUnlockingTime(questName);
			// With a null quest, rewards depend only on the unlocking time; see parseRewards.
			Vector<RewardEntryVO> rewardEntryVOs = parseRewards(runningQuestVO, unlockingTime);
			int threshold = Object.@bool(LevelUpPanelConstants.POPULATION_THRESHOLDS[questName]) ? Object.@int(LevelUpPanelConstants.POPULATION_THRESHOLDS[questName]) : GameSettingsVO.getIntermediateDefinition(questName).amount;
			int levelIndex = GameSettingsVO.getIntermediateDefinition(questName).intermediateLevelIndex;
			int currentLevelIndex = GameSettingsVO.getIntermediateDefinition(_currentCityLevelUpLevelName).intermediateLevelIndex;
            return new CityLevelUpGVO(questName, Object.@uint(threshold), (currentLevelIndex >= levelIndex), unlockedLevelGVOs, unlockingTime, unlockings, rewardEntryVOs, needs, buildingGVOs);
		}
		
		/// <summary>
		/// The level number is the name with its letters stripped, so digits 12 give 12 and the XP
		/// shown is getXpForNextLevel(11). Whether the level is reached is decided by comparing the
		/// XP thresholds of the current and displayed levels, not their numbers.
		/// </summary>
		public virtual PlayerLevelUpGVO parsePlayerLevelUpData(RunningQuestVO runningQuestVO, string historyLevelName = null) 
        {
            string levelName = Object.@bool(runningQuestVO) ? runningQuestVO.getDefinition().name : historyLevelName;
            Vector<LevelUpUnlockedLevelGVO> unlockedLevelGVOs = parseUnlockedLevels("playerLevelLevelUp", levelName);
			Vector<LevelUpUnlockingVO> unlockings = parseUnlockings(levelName);
			double unlockingTime = parseUnlockingTime(levelName);
			Vector<RewardEntryVO> rewardEntryVOs = parseRewards(runningQuestVO, unlockingTime);
			int displayedLevelIndex = Object.@int(StringUtil.stripLetters(levelName));
			int displayedNeededXpAmount = GameSettingsVO.getXpForNextLevel(displayedLevelIndex - 1);
			int currentLevelIndex = Object.@int(StringUtil.stripLetters(_currentPlayerLevelUpLevelName));
			bool fullfield = GameSettingsVO.getXpForNextLevel(currentLevelIndex - 1) >= displayedNeededXpAmount;
            return new PlayerLevelUpGVO(Object.@string(displayedLevelIndex), Object.@uint(displayedNeededXpAmount), fullfield, unlockedLevelGVOs, unlockingTime, unlockings, rewardEntryVOs);
        }
		
		/// <summary>
		/// With a quest, reads the ITEM_DESCRIPTION children of the quest's entity and keeps
		/// entries that exist, have a positive amount and are not the NewIslandSlot item. With no
		/// quest, a never-finished level (timeUnlocked -1) yields one placeholder entry, and a
		/// finished one yields an empty list.
		/// </summary>
		private Vector<RewardEntryVO> parseRewards(RunningQuestVO runningQuestVO, double timeUnlocked)
		{
			Vector<RewardEntryVO> rewardEntryVOs = new Vector<RewardEntryVO>();
			if (Object.@bool(runningQuestVO))
			{
				Vector<ComponentVO> itemDescriptions = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM_DESCRIPTION, runningQuestVO.entityNr);
				RewardEntryVO rewardEntryVO;
				foreach (RunningItemDescriptionVO itemDescription in itemDescriptions) 
				{
					rewardEntryVO = QuestSystemProxy.createRewardDescription(itemDescription);
                    if (Object.@bool(rewardEntryVO) && rewardEntryVO.amount > 0 && itemDescription.data.getItemDefinition().name != "NewIslandSlot")
					{
						rewardEntryVOs.push(rewardEntryVO);
					}
				}
			}
			else if (timeUnlocked == -1)
			{
				rewardEntryVOs.push(new RewardEntryVO("", "", -1, 0, false, true));
			}
			
			return rewardEntryVOs;
		}
		
		private Vector<BuildingGVO> parseBuildings(string levelName) 
		{
			Vector<BuildingGVO> buildingGVOs = new Vector<BuildingGVO>();
			foreach (BuildingDefinitionVO buildingDefinition in GameSettingsVO.mBuildingDefinitions) 
			{
				if (buildingDefinition.unlockAchievement == levelName) 
				{
					object buildingGVO = @global.buildingsByName[buildingDefinition.name];
					if (buildingGVO is BuildingGVO)
					{
						buildingGVOs.push(buildingGVO);
					}
				}
			}
			return buildingGVOs;
		}
		
		/// <summary>
		/// Collects three kinds of unlocks for the level, in this order: building upgrades, island
		/// slots and a sector.
		/// </summary>
		private Vector<LevelUpUnlockingVO> parseUnlockings(string levelName) 
		{
			Vector<LevelUpUnlockingVO> unlockings = new Vector<LevelUpUnlockingVO>();
			LevelUpUnlockingVO unlockingVO;
			BuildingGVO buildingGVO;
			ArrayCollection upgradeCosts;
			IslandSlotVO islandSlotVO;
			IslandSlotDefinitionVO islandSlotDefinitionVO;
			foreach (BuildingDefinitionVO buildingDefinition in GameSettingsVO.mBuildingDefinitions) 
			{
				foreach (UpgradeVO upgrade in buildingDefinition.upgrades) 
				{
					if (upgrade.unlockAchievement == levelName) 
					{
						// A building that is not in @global.buildingsByName gets a new
						// BuildingGVO, so its upgrade can still be listed; in either case
						// upgradeCosts is set on that object from this upgrade's costs.
						buildingGVO = @global.buildingsByName[buildingDefinition.name] as BuildingGVO;
						
						if (buildingGVO==null) 
						{
							buildingGVO = new BuildingGVO(buildingDefinition.name);
						}
						upgradeCosts = CostUtil.toArrayCollection(upgrade.costs.getList());
						buildingGVO.upgradeCosts = upgradeCosts;
						unlockingVO = new LevelUpUnlockingVO(LevelUpUnlockingVO.UNLOCKING_TYPE_BUILDING_UPGRADE, upgrade.level, buildingGVO);
						unlockings.push(unlockingVO);
					}
				}
			}
			// Checks each ISLAND_SLOT component by mapping its position to a slot definition; on a
			// match the position is stored as the unlock's level.
			foreach (ComponentVO component in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ISLAND_SLOT))
			{
				islandSlotVO = component as IslandSlotVO;
				islandSlotDefinitionVO = GameSettingsVO.map_IslandSlotPosition_IslandSlotDefinitionVO[islandSlotVO.position] as IslandSlotDefinitionVO;
				if (islandSlotDefinitionVO.unlockAchievement == levelName)
				{
					unlockingVO = new LevelUpUnlockingVO(LevelUpUnlockingVO.UNLOCKING_TYPE_ISLAND_SLOT, islandSlotVO.position);
					unlockings.push(unlockingVO);
				}
			}
			// The level's position in sectorUnlockingAchievements is the sector index; -1 means
			// the level unlocks no sector.
			int sectorIndex = GameSettingsVO.mSettings.sectorUnlockingAchievements.indexOf(levelName);
			if (sectorIndex != -1) 
			{
				unlockingVO = new LevelUpUnlockingVO(LevelUpUnlockingVO.UNLOCKING_TYPE_SECTOR, sectorIndex);
				unlockings.push(unlockingVO);
			}
			return unlockings;
		}
		
		/// <summary>
		/// Returns the good of each population consumption definition tied to this level; two
		/// definitions with the same goodId add that good twice.
		/// </summary>
		private Vector<GoodDefinitionVO> parseNeeds(string levelName) 
		{
			Vector<GoodDefinitionVO> needs = new Vector<GoodDefinitionVO>();
			PopulationConsumptionDefinitionVO popConsumption = null;
			GoodDefinitionVO goodDefinition;
			ValuesEnumerator<object> popConsumptions = Object.GetForEachEnumerator(GameSettingsVO.map_ID_PopulationConsumptionDefinitionVO);
			while (Object.GetValueFromEnumerator(ref popConsumptions, ref popConsumption)) 
			{
				if (popConsumption.intermediateLevel == levelName) 
				{
					goodDefinition = GameSettingsVO.getGoodDefinitionUsingId(popConsumption.goodId);
					needs.push(goodDefinition);
				}
			}
			return needs;
		}
		
		/// <summary>
		/// Returns the finish time of the achievement component named after the level, or -1 when
		/// there is none; parseRewards treats -1 as not yet reached.
		/// </summary>
		private double parseUnlockingTime(string levelName) 
		{
			AchievementVO achievementVO = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, levelName) as AchievementVO;
			if (achievementVO != null) 
			{
                return achievementVO.timeFinished;
			}
            return -1;
		}
		
		/// <summary>
		/// Builds the rows of the level list. For a city level, the last element of the match
		/// result is read as the count of reached sublevels, and the name with numbers stripped
		/// becomes the base. One row is made for each sublevel from 1 to the civ level's sublevel
		/// count, skipping names with no definition. For example, with 4 sublevels and a count of
		/// 2, rows base1 to base4 are made and the first two are selected.
		/// </summary>
		private Vector<LevelUpUnlockedLevelGVO> parseUnlockedLevels(string levelUpType, string displayedLevelName) 
		{
			Vector<LevelUpUnlockedLevelGVO> unlockedLevels = new Vector<LevelUpUnlockedLevelGVO>();
			int achievedLevelsCount;
			int levelsCount;
			Array levelMatch;
			string levelNumberString;
			string displayedLevelNameStripped;
			int baseCivLevelID;
			int levelCounter;
			string currentLevelName;
			IntermediateDefinitionVO currentLevelDefinition;
			int threshold;
			int currentLevelIndex;
			int currentDefinitionLevelIndex;
			int displayedLevelIndex;
			int currentLevelAmount;
			int displayedLevelStripped;
			int levelNumberIndex;
			if (levelUpType == "cityLevelUp") 
			{
                levelMatch = String.match(displayedLevelName, new RegExp("/(\\d+)/ig"));
                levelNumberString = Object.@string(levelMatch[levelMatch.Length - 1]);
                displayedLevelNameStripped = StringUtil.stripNumbers(displayedLevelName);
                // The civ level lookup uses "Nobleman" where the level names use NOBLEMEN.
                baseCivLevelID = GameSettingsVO.getCivLevelID(String.replace(displayedLevelNameStripped, LevelUpPanelConstants.NOBLEMEN, "Nobleman"));
                achievedLevelsCount = Object.@int(levelNumberString);
                //Get the amount of new sublevels for the given civilisation level
				levelsCount = getCivLevelSubLevelCount(baseCivLevelID);
                levelCounter = 1;

                while (levelCounter <= levelsCount) 
				{
					currentLevelName = displayedLevelNameStripped + levelCounter;
					currentLevelDefinition = GameSettingsVO.getIntermediateDefinition(currentLevelName);
					if (Object.@bool(currentLevelDefinition)) 
					{
						threshold = Object.@bool(LevelUpPanelConstants.POPULATION_THRESHOLDS[currentLevelName]) ? Object.@int(LevelUpPanelConstants.POPULATION_THRESHOLDS[currentLevelName]) : currentLevelDefinition.amount;
						currentDefinitionLevelIndex = GameSettingsVO.getIntermediateDefinition(currentLevelName).intermediateLevelIndex;
						currentLevelIndex = GameSettingsVO.getIntermediateDefinition(_currentCityLevelUpLevelName).intermediateLevelIndex;
						// fullfield compares intermediate indexes with the running level, while
						// displayedLevel and currentLevel mark rows by exact name match.
						unlockedLevels.push(new LevelUpUnlockedLevelGVO(currentLevelName, Object.@uint(threshold), (levelCounter <= achievedLevelsCount), (currentLevelIndex >= currentDefinitionLevelIndex), levelUpType, currentLevelName == displayedLevelName, currentLevelName == _currentCityLevelUpLevelName));
					}
					levelCounter++;
				}
			}else {
				displayedLevelIndex = Object.@int(StringUtil.stripLetters(displayedLevelName));
				currentLevelAmount = Object.@int(StringUtil.stripLetters(_currentPlayerLevelUpLevelName));
				
				// Holds the XP threshold of the running player level, which is compared below
				// against each row's threshold.
				int currentLevelIndexPlayer = GameSettingsVO.getXpForNextLevel(Object.@int(Object.@int(StringUtil.stripLetters(_currentPlayerLevelUpLevelName)) - 1));
				// First level of the page of 10 that holds the displayed level: displayed 23 gives
				// 1 + floor(22/10)*10 = 21, so rows 21 to 30; displayed 10 gives 1; displayed 0
				// gives 1 + floor(1/10)*10 = 1.
				displayedLevelStripped = Object.@int(1 + (Math.floor(Math.abs(displayedLevelIndex - 1) / PLAYER_MAX_UNLOCKED_LEVELS_PER_PAGE) * 10));
				// Always makes exactly PLAYER_MAX_UNLOCKED_LEVELS_PER_PAGE rows. A row is selected
				// up to the displayed level, and fullfield when the running level's XP threshold
				// reaches the row's threshold.
				for (levelNumberIndex = 0; levelNumberIndex != PLAYER_MAX_UNLOCKED_LEVELS_PER_PAGE; levelNumberIndex++) 
				{
					levelCounter = displayedLevelStripped + levelNumberIndex;
					threshold = GameSettingsVO.getXpForNextLevel(levelCounter - 1);
					unlockedLevels.push(new LevelUpUnlockedLevelGVO(Object.@string(levelCounter), Object.@uint(threshold), (displayedLevelIndex >= levelCounter) , (currentLevelIndexPlayer >= threshold), levelUpType, levelCounter == displayedLevelIndex, levelCounter == currentLevelAmount));
				}
			}
			return unlockedLevels;
		}
		
		private int getCivLevelSubLevelCount(int baseCivLevel) 
		{
			// Compared with null, so a cached count of 0 is still used rather than recounted.
			if (Object.AreNotEqual(_civLevelSublevelCount[baseCivLevel], null)) 
			{
				return Object.@int(_civLevelSublevelCount[baseCivLevel]);
			}
			int currentLevelCount = 0;
			// Counts every intermediate definition whose baseCivLevel matches; for example, three
			// such definitions give 3.
			foreach (IntermediateDefinitionVO intermediateDefinition in GameSettingsVO.getIntermediateDefinitions()) 
			{
				if (intermediateDefinition.baseCivLevel == baseCivLevel) 
				{
					currentLevelCount += 1;
				}
			}
			_civLevelSublevelCount[baseCivLevel] = currentLevelCount;
			return currentLevelCount;
		}
		
		/// <summary>
		/// City levels are indexed by the definition's intermediateLevelIndex, player levels by the
		/// digits of their name. With initCurrentLevelUpIndex false, only the browsing index moves.
		/// </summary>
		public virtual void initLevelUpHistoryIndex(string levelName, string levelUpType, bool initCurrentLevelUpIndex = true) 
		{
			if (levelUpType == "cityLevelUp") 
			{
				IntermediateDefinitionVO cityLevel = GameSettingsVO.getIntermediateDefinition(levelName);
				_historyCityLevelUpIndex = Object.@uint(cityLevel.intermediateLevelIndex);
                if (initCurrentLevelUpIndex)
                {
                    _currentCityLevelUpIndex = _historyCityLevelUpIndex;
                    _currentCityLevelUpLevelName = levelName;
                }
			}else {
				_historyPlayerLevelUpIndex = Object.@uint(Object.@int(StringUtil.stripLetters(levelName)));
                if (initCurrentLevelUpIndex)
                {
                    _currentPlayerLevelUpIndex = _historyPlayerLevelUpIndex;
                    _currentPlayerLevelUpLevelName = levelName;
                }
			}
		}
		
		private CityLevelUpGVO getCityLevelUpGVOByHistoryIndex(int index) 
		{
			// The history index, taken from intermediateLevelIndex, is used as a position in
			// getIntermediateDefinitions(), so the two must agree.
			IntermediateDefinitionVO cityLevelDefinition = GameSettingsVO.getIntermediateDefinitions()[index];
			string cityName = cityLevelDefinition.name;
            return parseCityLevelUpData(null, cityName);
		}
		
		private PlayerLevelUpGVO getPlayerLevelUpGVOByHistoryIndex(uint index) 
		{
			// Builds a name that parsePlayerLevelUpData strips back to the same number; for
			// example, index 7 becomes PlayerLvl7.
			string levelName = "PlayerLvl"+index;
            return parsePlayerLevelUpData(null, levelName);
		}
		
		/// <summary>
		/// Reverse lookup in CITY_LEVELS_2_NAMES: returns, as an int, the first key whose value
		/// equals name, or -1 when none matches.
		/// </summary>
		public virtual int getCityLevelByName(string name) 
		{
			Object key = null;
			KeysEnumerator<object> keys = Object.GetForInEnumerator(LevelUpPanelConstants.CITY_LEVELS_2_NAMES);
			while (Object.GetValueFromEnumerator(ref keys, ref key)) 
			{
				if (Object.AreEqual(LevelUpPanelConstants.CITY_LEVELS_2_NAMES[key], name)) 
				{
					return Object.@int(key);
				}
			}
			return -1;
		}

        public virtual void dispose() 
        {
            // Clearing the stored quest lets the next getCityLevelUpData or getPlayerLevelUpData
            // call pass its change check, even with the same quest.
            _runningQuestVO = null;
        }
		
	}
}
