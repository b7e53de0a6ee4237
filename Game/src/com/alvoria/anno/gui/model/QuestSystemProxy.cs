/*
 * Mirrors the server's running quests and achievements as QuestGVO entries in this proxy's
 * ArrayList data, and keeps grouped category lists, selection and a city-upgrade progress value
 * alongside them. Component data from the zone controller is dispatched by type to updateQuest or
 * the achievement updaters, which find or create the matching entry and fill its texts,
 * conditions, rewards, button states and category. Each update then sends PureMVC notifications,
 * and when nothing is selected the first visible quest gets selected. After quest updates,
 * city-upgrade progress is recomputed from island and population data. Player choices leave as
 * client messages: accept and decline responses, and user-flag changes.
 */
using System.Collections.Generic;

using com.alvoria.anno.achievement;
using com.alvoria.anno.communication;
using com.alvoria.anno.item;
using com.alvoria.anno.nlib;
using com.alvoria.anno.quest;
using com.alvoria.anno.quest.behavior;
using com.alvoria.anno.trigger;
using TriggerType = com.alvoria.anno.trigger.TriggerType;

using mx.collections;

using PureMVC.Patterns;

using com.alvoria.anno.advisor;
using com.alvoria.anno.go;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.population;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.map;

using com.alvoria.anno.island;
using com.alvoria.anno.ship;
using com.alvoria.anno.userTrigger;
using com.alvoria.anno.gui.fullscreenPanel.levelUp.model;

using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;

using flash;

using RalroTix;

namespace com.alvoria.anno.gui.model
{
    /// <summary>
    /// Quests and achievements share one ArrayList, so lookups by id such as findQuest search both
    /// kinds, and the isAchievement flag keeps them apart.
    /// </summary>
    public class QuestSystemProxy : Proxy
    {
        #region CONSTANTS

        /// <summary>
        /// Status values held in mCityUpgradePercentStatus. Only CITY_UPGRADE_PERCENT_AVAILABLE
        /// lets updateCityUpgradePercent compute a percentage. updateCityUpgradeStatus sets each of
        /// the others for specific level names.
        /// </summary>
        public const int CITY_UPGRADE_PERCENT_AVAILABLE = 0;
        public const int CITY_UPGRADE_INITIAL = 1;
        public const int CITY_UPGRADE_CITIZEN = 2;
        public const int CITY_UPGRADE_PATRICIAN = 3;
        public const int CITY_UPGRADE_NOBLEMAN = 4;
        public const int CITY_UPGRADE_IMPERIAL = 5;
        public const int CITY_UPGRADE_COMPLETE = 6;

        #endregion


        /// <summary>
        /// Registration name passed to the base Proxy constructor.
        /// </summary>
        public const string NAME = "QuestSystemProxy";

        #region properties

        /// <summary>
        /// Starts at 0, which equals CITY_UPGRADE_PERCENT_AVAILABLE, so
        /// hasCityUpgradePercentAvailable returns true before any update has run.
        /// </summary>
        int mCityUpgradePercentStatus;
        /// <summary>
        /// Last published percentage. CITY_UPGRADE_PERCENT_UPDATE is sent only when a new value
        /// differs from this one, and it is forced to 0 when the status leaves the available state.
        /// </summary>
        int mCityUpgradePercent;
        int mCityUpgradeLevel;
        /// <summary>
        /// Start and end are the population amounts of the current and next level definitions, and
        /// current is the count read for the next level's citizen type. All three are written by
        /// updateCityUpgradePercent.
        /// </summary>
        double mCityUpgradeStartPopulation;
        double mCityUpgradeEndPopulation;
        double mCityUpgradeCurrentPopulation;

        /// <summary>
        /// Lookup of city levels by the island's maxCivLevel. getById and getNext are what the
        /// upgrade methods use.
        /// </summary>
        readonly CityLevels mCityLevels;

        Vector<int> _QuestTextClosed;

        /// <summary>
        /// Chapter counter cached by getCurrentChapterId. It is only ever incremented, so later
        /// searches resume from the last chapter found.
        /// </summary>
        int _CurrentChapter;

        /// <summary>
        /// One array of QuestCategoryGVO for quests and one for achievements. addQuestToCategory
        /// creates an entry the first time a visible entry uses a category name, and
        /// removeQuestFromCategory splices the entry out once it is empty.
        /// </summary>
        Array _QuestCategories;
        Array _AchievementCategories;

        /// <summary>
        /// Currently selected quest and achievement, held in separate slots. A null
        /// _LastActiveQuest makes updateQuestList, updateQuest and removeQuest auto-select the next
        /// visible quest.
        /// </summary>
        QuestGVO _LastActiveQuest;
        QuestGVO _LastActiveAchievement;

        LevelUpPanelProxy levelUpPanelProxy
        {
            get
            {
                // Fetched from the facade on every access. If no LevelUpPanelProxy is registered,
                // the as cast yields null.
                return ApplicationFacade.getInstance().retrieveProxy("LevelUpPanelProxy") as LevelUpPanelProxy;
            }
        }

        #endregion

        #region fields

        /// <summary>
        /// The order matters: determineChosenCitizenLevel returns an index into this array, and
        /// updateCityUpgradePercent reads population at index + 1. For example, "Citizen" is index
        /// 1 and reads population key 2.
        /// </summary>
        static readonly string[] CITIZEN_LEVELS = new string[] { "Peasant", "Citizen", "Patrician", "Noblemen" };

        /// <summary>
        /// Pairs an index into CITIZEN_LEVELS with a number taken from a level name. The default
        /// value has index 0, so it reads as "Peasant".
        /// </summary>
        private struct CitizenLevel
        {
            public readonly int level;
            public readonly int levelStringIndex;

            public CitizenLevel(int levelStringIndex, int level)
            {
                this.levelStringIndex = levelStringIndex;
                this.level = level;
            }

            public string levelString
            {
                get { return CITIZEN_LEVELS[levelStringIndex]; }
            }

            public override string ToString()
            {
                return levelString;
            }
        }

        #endregion


        #region sigleton

        /// <summary>
        /// The last constructed proxy; null until one is constructed.
        /// </summary>
        static QuestSystemProxy _Instance;
        public static QuestSystemProxy getInstance() { return _Instance; }

        #endregion


        #region lm

        /// <summary>
        /// Static, so the LocaManager instance is fetched once, when the type is first used, and
        /// shared by all instances.
        /// </summary>
        static readonly LocaManager lm = LocaManager.getInstance();

        #endregion


        #region facade functions

        /// <summary>
        /// Alias of questList. Both return the proxy's data cast to ArrayList.
        /// </summary>
        public ArrayList quests { get { return questList; } }

        public ArrayList questList { get { return (this.data as ArrayList); } }

        public Array questCategories { get { return _QuestCategories; } }

        public Array achievementCategories { get { return _AchievementCategories; } }

        /// <summary>
        /// Every construction overwrites _Instance, so getInstance returns the most recently built
        /// proxy. The data starts as an ArrayList built with a null source.
        /// </summary>
        public QuestSystemProxy() : base(NAME, new ArrayList(null))
        {
            _Instance = this;
            _QuestCategories = new Array();
            _AchievementCategories = new Array();
            mCityLevels = new CityLevels();
        }

        public override void onRegister()
        {
            base.onRegister();
        }


        /// <summary>
        /// Dispatches each component by runtime type, checking RunningQuestVO first, then
        /// RunningAchievementVO, then AchievementVO, and ignoring any other type. Each item update
        /// runs with notify false, so no per-item QuestNew or AchievementChanged is sent. Instead,
        /// two list-level notifications carry the full component lists after the loop.
        /// </summary>
        public virtual void updateQuestList(Vector<ComponentVO> questVector)
        {

            foreach (ComponentVO comVO in questVector)
            {
                if ((comVO as RunningQuestVO) != null)
                {
                    updateQuest(comVO as RunningQuestVO, false);
                }
                else
                {
                    if ((comVO as RunningAchievementVO) != null)
                    {
                        updateAchievementFromRunningVO(comVO as RunningAchievementVO, false);
                    }
                    else
                    {
                        if ((comVO as AchievementVO) != null)
                        {
                            updateAchievementFromAchievementVO(comVO as AchievementVO, false);
                        }
                    }
                }
            }

            // Highlighting is refreshed once, after all entries have been updated.
            HighlightingSystemProxy.refresh();

            sendNotification("QuestListChanged", @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.QUEST));
            sendNotification("AchievementListChanged", @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ACHIEVEMENT));
            // Unlike the per-item path in updateQuest, this auto-selection turns highlighting on.
            if (_LastActiveQuest == null) selectNextAvailableQuest(true);
        }


        // quest setter
        

        public virtual void setQuestUserFlags(int _questEntityId, QuestUserFlags _flag)
        {
            // Entity number 0, or one that is not a running quest, is ignored by the helper.
            // Otherwise the flag bit is set on the running VO and sent to the server.
            sendQuestUserFlagsToServer(_questEntityId, _flag);
        }

        /// <summary>
        /// Virtual with an empty body. updateQuest calls it after rewriting loot-table item
        /// descriptions and before recomputing city upgrade progress.
        /// </summary>
        public virtual void updateQuestInternal(QuestGVO quest, RunningQuestVO questVO, int entityNr)
        {
        }

        public virtual void deleteQuest(int _id)
        {
            //generic method deployed to override
        }

        public virtual void checkQuestListState()
        {
        }

        /// <summary>
        /// Every list item is cast to QuestGVO, which includes achievements because they share the
        /// list. isDisplayableQuest decides what goes in. The result is a new list, which is empty
        /// when nothing matches.
        /// </summary>
        public List<object> getListOfDisplayableQuests()
        {
            List<object> displayableQuestList = new List<object>();
            List<object> questList = this.quests.getInternalList();

            for (int i = 0; i < questList.Count; i++)
            {
                QuestGVO gvo = (QuestGVO)questList[i];
                if (gvo.isDisplayableQuest())
                    displayableQuestList.Add(gvo);
            }
            return displayableQuestList;
        }

        /// <summary>
        /// The flag is written to the running quest component and to the server, but quest.read on
        /// this entry is not changed. It picks the flag up on the next updateQuest, which reads
        /// hasFlag(read).
        /// </summary>
        public void readIfUnread(QuestGVO quest)
        {
            if ((quest != null) && (!quest.read))
                this.setQuestUserFlags(quest.id, QuestUserFlags.read);
        }

        public bool hasCityUpgradePercentAvailable()
        {
            // True only while the status is CITY_UPGRADE_PERCENT_AVAILABLE, meaning the current
            // level name is not one of the milestone names listed in updateCityUpgradeStatus.
            return mCityUpgradePercentStatus == CITY_UPGRADE_PERCENT_AVAILABLE;
        }

        public int cityUpgradePercentStatus
        {
            get { return mCityUpgradePercentStatus; }
        }

        public int cityUpgradePercent
        {
            get { return mCityUpgradePercent; }
        }

        public int cityUpgradeLevel
        {
            get { return this.mCityUpgradeLevel; }
        }

        public double cityUpgradeStartPopulation
        {
            get { return this.mCityUpgradeStartPopulation; }
        }

        public double cityUpgradeEndPopulation
        {
            get { return this.mCityUpgradeEndPopulation; }
        }

        public double cityUpgradeCurrentPopulation
        {
            get { return this.mCityUpgradeCurrentPopulation; }
        }

        /// <summary>
        /// Marks the condition succeeded locally, and checkCompleted may then set the quest's
        /// solution to WON. Nothing is sent to the server here. Progress is recomputed only if
        /// quest.succeeded is already true.
        /// </summary>
        public virtual void completeQuestConditionForHardCurrency(QuestConditionVO questCondition)
        {
            completeQuestConditionForHardCurrencyInternal(questCondition);

            if (questCondition.quest.succeeded)
                updateCityUpgradePercent();
        }


        /// <summary>
        /// Copies the accept state and name from the running definition. Item-description children
        /// whose content starts with "Loottable" are then rewritten in place to
        /// "AddGood:&lt;LOOTTABLE_ITEM_NAME&gt;:1", so every later reader of those component
        /// objects sees the rewritten text. The subclass hook and the percentage update run
        /// afterwards.
        /// </summary>
        public virtual void updateQuest(QuestGVO quest, RunningQuestVO runningQuest, int entityNr)
        {
            quest.acceptMode = runningQuest.definition.acceptState;
            quest.questName = runningQuest.definition.name;

            Vector<ComponentVO> itemDescriptionVector = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM_DESCRIPTION, runningQuest.entityNr);

            // getChildren can return null when the quest has no item descriptions; the loop is
            // skipped in that case.
            if (itemDescriptionVector != null)
            {
                foreach (RunningItemDescriptionVO itemDescription in itemDescriptionVector)
                {
                    if (itemDescription.content.StartsWith("Loottable"))
                    {
                        itemDescription.content = string.Format("AddGood:{0}:1", defines.LOOTTABLE_ITEM_NAME);
                    }
                }
            }

            updateQuestInternal(quest, runningQuest, entityNr);

            updateCityUpgradePercent();
        }


        public virtual string getCurrentCityLevel()
        {
            IslandDataVO islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;
            // Returns the name of the level matching the island's maxCivLevel, or an empty string
            // when no island data component exists yet.
            return islandDataVO != null ? mCityLevels.getById(islandDataVO.maxCivLevel).name : string.Empty;
        }

        public virtual string getNextCityLevel()
        {
            IslandDataVO islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;
            if (islandDataVO == null)
                return string.Empty;

            // The bound check treats level ids as positions in mCityLevels.list. For example,
            // maxCivLevel 3 with 5 levels gives id 4 and that level's name. At maxCivLevel 4 or
            // higher, the lookup falls back to id F.count(list) - 1.
            var id = islandDataVO.maxCivLevel + 1;
            if (id < mCityLevels.list.Count)
            {
                return islandDataVO != null ? mCityLevels.getById(id).name : string.Empty;
            }
            else
            {
                return mCityLevels.getById(F.count(mCityLevels.list) - 1).name;
            }
        }

        public virtual int getCurrentCityLevelId()
        {
            IslandDataVO islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;
            // Returns -1 when there is no island data; otherwise the value of the current city
            // level.
            return islandDataVO != null ? mCityLevels.getById(islandDataVO.maxCivLevel).value : -1;
        }

        /// <summary>
        /// Progress toward the next city level is (current - start) / ((end - start) / 100).
        /// Example: current level amount 200, next level amount 400, same baseCivLevel, next name
        /// starting "Citizen" gives key 2 with count 250. Then parts = 2.0 and percent = (250 -
        /// 200) / 2 = 25. With different base levels, start is 0 and percent = 250 / 4 = 62,
        /// truncated by the int cast.
        /// </summary>
        public virtual void updateCityUpgradePercent()
        {
            ZoneProxy zoneProxy = PureMVCUtil.retrieveZoneProxy();
            IslandDataVO islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;

            // Without island data nothing is touched, and the stored values stay as they were.
            if (islandDataVO == null)
                return;

            CityLevel currentCityLevel = mCityLevels.getById(islandDataVO.maxCivLevel);
            CityLevel nextCityLevel = mCityLevels.getNext(islandDataVO.maxCivLevel);

            int percent = 0;
            double startPopulation = 0;
            double endPopulation = 0;
            double currentPopulation = 0;
            if (currentCityLevel != null)
            {
                // Returning here also leaves the three stored populations at their earlier values.
                // The percent may already have been zeroed by the status change.
                if (!this.updateCityUpgradeStatus(currentCityLevel.name))
                    return; // status not updated due to unavailability

                if (nextCityLevel != null)
                {
                    IntermediateDefinitionVO currentLevelDefinition = GameSettingsVO.getIntermediateDefinition(currentCityLevel.name);
                    IntermediateDefinitionVO nextLevelDefinition = GameSettingsVO.getIntermediateDefinition(nextCityLevel.name);

                    // The start threshold is kept only when both levels belong to the same base
                    // civ level. Otherwise progress is measured from 0.
                    if (currentLevelDefinition.baseCivLevel == nextLevelDefinition.baseCivLevel)
                    {
                        startPopulation = currentLevelDefinition.amount;
                    }

                    flash.Object populationByCivLevel = zoneProxy.getPopulationByCivLevel();
                    endPopulation = nextLevelDefinition.amount;

                    // Chooses which citizen type's population to read from the next level's name.
                    // A name matching no CITIZEN_LEVELS prefix falls back to index 0.
                    CitizenLevel chosenCitizen = determineChosenCitizenLevel(nextCityLevel.name);

                    // Population keys run one above the CITIZEN_LEVELS indexes, so index 0
                    // ("Peasant") reads key 1.
                    object populationGVORaw = populationByCivLevel[chosenCitizen.levelStringIndex + 1];
                    PopulationGVO populationGVO = (PopulationGVO)populationGVORaw;
                    currentPopulation = populationGVO.count;

                    double parts = (endPopulation - startPopulation) / 100.0;
                    // Guards against an end amount at or below the start, which would divide by
                    // zero or give a negative scale. In that case percent stays 0.
                    if (parts > 0)
                    {
                        percent = (int)((currentPopulation - startPopulation) / parts);
                    }
                }
            }

            // When there is no current or next level, percent is still 0 here, and all three
            // populations are stored as 0.
            percent = M.clamp(percent, 0, 100);

            this.mCityUpgradeStartPopulation = startPopulation;
            this.mCityUpgradeEndPopulation = endPopulation;
            this.mCityUpgradeCurrentPopulation = currentPopulation;

            // Populations are always stored, but the notification is sent only when the percentage
            // actually changes.
            if (this.mCityUpgradePercent != percent)
            {
                this.mCityUpgradePercent = percent;
                ApplicationFacade.sendNotification("CITY_UPGRADE_PERCENT_UPDATE", null, null);
            }
        }

        /// <summary>
        /// Updates the status of the cate upgrade percent section based on the current levelName.
        /// When the status changes to anything but available, the mCityUpgradePercent will be set to 0 again.
        /// </summary>
        private bool updateCityUpgradeStatus(string levelName)
        {
            // Every branch of the switch, including default, overwrites this starting value, so
            // the current status only matters for the comparison after the switch. Example:
            // "Peasant5" maps to AVAILABLE and the method returns true, while "Peasant7" maps to
            // CITY_UPGRADE_CITIZEN and it returns false.
            int fallBackValue = mCityUpgradePercentStatus;

            switch (levelName)
	        {
                case "Peasant1":
                case "Peasant2":
                case "Peasant3":
                    fallBackValue = CITY_UPGRADE_INITIAL;
                break;
                case "Peasant7":
                    fallBackValue = CITY_UPGRADE_CITIZEN;
                break;
                case "Citizen6":
                    fallBackValue = CITY_UPGRADE_PATRICIAN;
                break;
                case "Patrician8":
                    fallBackValue = CITY_UPGRADE_NOBLEMAN;
                break;
                case "Noblemen7":
                    fallBackValue = CITY_UPGRADE_IMPERIAL;
                break;
                case "Imperial1":
                    fallBackValue = CITY_UPGRADE_COMPLETE;
                break;
                default:
                    fallBackValue = CITY_UPGRADE_PERCENT_AVAILABLE;
                break;
	        }

            // A status change sends its own notification. If the new status is available,
            // updateCityUpgradePercent may send a second one when the percentage also changes.
            if (fallBackValue != this.mCityUpgradePercentStatus)
            {
                this.mCityUpgradePercentStatus = fallBackValue;

                if (fallBackValue != CITY_UPGRADE_PERCENT_AVAILABLE)
                    this.mCityUpgradePercent = 0;

                ApplicationFacade.sendNotification("CITY_UPGRADE_PERCENT_UPDATE", null, null);
            }

            return this.mCityUpgradePercentStatus == CITY_UPGRADE_PERCENT_AVAILABLE;
        }

        private static CitizenLevel determineChosenCitizenLevel(string questName)
        {
            // Takes the first prefix match in array order. The level field comes from
            // E.extractFirstInt(questName).firstInt, but updateCityUpgradePercent reads only
            // levelStringIndex.
            for (int i = 0; i < CITIZEN_LEVELS.Length; i++)
            {
                if (questName.StartsWith(CITIZEN_LEVELS[i]))
                {
                    var tuple = E.extractFirstInt(questName);
                    return new CitizenLevel(i, (int)tuple.firstInt);
                }
            }

            // No match yields the default struct: index 0 and level 0.
            return new CitizenLevel();
        }


        /// <summary>
        /// Linear scan of the zone's quest components that returns the first whose definition name
        /// equals questName exactly, or null when none does.
        /// </summary>
        public virtual RunningQuestVO findQuestByName(string questName)
        {
            GeneralInterface ui = null;

            Vector<ComponentVO> questVector = null;

            RunningQuestVO foundQuest = null;

            ui = @global.ui;
            questVector = ui.mComponentController_Zone.getComponentDataList(ComponentTypes.QUEST);

            foreach (ComponentVO comVO in questVector)
            {
                foundQuest = comVO as RunningQuestVO;
                if (foundQuest.definition.name.Equals(questName))
                    return foundQuest;
            }

            return null;
        }

        /// <summary>
        /// Builds a display entry for one reward item, or returns null to hide it. Entries are
        /// hidden when the item's first action definition says doNotDisplay, when the type is a
        /// control action, or when an AddAchievement name doesn't start with "VisibleAot". The
        /// amount comes from getAmount unless a case overrides it. itemTypeId is 3 for rubies, 5
        /// for buildings and generic items, and 0 otherwise.
        /// </summary>
        public static RewardEntryVO createRewardDescription(ItemDescriptionVO itemDescription)
        {
            string itemName = "Unknown";
            int itemTypeId = 0;
            bool showIcon = false;

            ItemDefinitionVO itemDefinition = itemDescription.data.getItemDefinition();
            double amount = itemDescription.getAmount();
            string itemTypeName = itemDefinition.name;
            Array array;
            // The first action is indexed only when at least one exists, so items without actions
            // skip the doNotDisplay check.
            if (itemDefinition.actions.length > 0)
            {
                bool doNotDisplay = itemDefinition.actions[0].getActionDefinition().doNotDisplay;
                if (doNotDisplay)
                    return null;
            }

            switch (itemTypeName)
            {
                case "AddGood":
                    itemName = itemDescription.data.getParameter("good");
                    break;
                case "AddCoins":
                    itemName = "Coins";
                    break;
                case "AddXP":
                    itemName = "XP";
                    break;
                case "AddRubies":
                    itemName = "HardCurrency";
                    itemTypeId = 3;
                    break;
                case "AddPlanks":
                    itemName = "Planks";
                    break;
                case "AddGenericCurrency":
                    itemName = itemDescription.data.getParameter("currency");
                    break;
                case "BranchQuestPool":
                case "StartQuestpool":
                case "StopQuestpool":
                case "SetPlayerLevel":
                case "ExploreSector":
                case "UnhideBuildings":
                case "ShowRequester":
                case "TemporaryHideBuildings":
                // An empty type name is hidden like the control actions above.
                case "":
                    return null;
                case "SendNpcMail":
                    return null;
                case "AddAchievement":
                    // The content is split on ':' and the second field is the achievement name.
                    // For example, "AddAchievement:VisibleAotX" shows as one unit named
                    // "VisibleAotX".
                    array = flash.String.split(itemDescription.content, ":");
                    itemName = array[1] as string;
                    if (itemName != null && itemName.StartsWith("VisibleAot"))
                    {
                        amount = 1;
                    }
                    else
                    {
                        return null;
                    }
                    break;
                case "NewIslandSlot":
                    array = flash.String.split(itemDescription.content, ":");
                    itemName = defines.ISLAND_SLOT_NAME;
                    // For island slots, the count comes from the second content field rather than
                    // getAmount. For example, "NewIslandSlot:2" gives an amount of 2.
                    amount = Misc.ParseInt(array[1]);
                    break;
                case "BuildBuilding":
                    array = flash.String.split(itemDescription.content, ":");
                    itemName = array[1] as string;
                    showIcon = true;
                    amount = 1;
                    itemTypeId = 5;
                    break;
                // Any other item type shows its icon. The type name is replaced by
                // "displayName:displayIcon", which lets the view use the item's own label and
                // icon.
                default:
                    showIcon = true;
                    itemName = itemDescription.data.getParameterIndexString();
                    itemTypeName = itemDescription.data.getDisplayName() + ":" + itemDescription.data.getDisplayIcon();
                    itemTypeId = 5;
                    break;
            }

            return new RewardEntryVO(itemTypeName, itemName, amount, itemTypeId, showIcon, false);
        }

        private static RewardEntryVO createRewardDescription_Tentacool(RunningItemDescriptionVO itemDescription)
        {
            string itemName = null;
            string itemTypeName;
            int itemTypeId = 0;
            int i;
            bool showIcon = false;
            RewardEntryVO reward = null;

            Array array = flash.String.split(itemDescription.content, ":");

            i = 0;

            itemTypeName = array[0] as string;
            switch (itemTypeName) // itemType
            {
                case "AddGood":
                    itemName = array[1] as string;
                    itemTypeId = Misc.ParseInt(array[2]);
                    break;
                case "AddCoins":
                    itemName = "Coins";
                    itemTypeId = Misc.ParseInt(array[1]);
                    break;
                case "AddXP":
                    itemName = "XP";
                    itemTypeId = Misc.ParseInt(array[1]);
                    break;
                case "AddRubies":
                    itemName = "HardCurrency";
                    i = 3;
                    itemTypeId = Misc.ParseInt(array[1]);
                    break;
                case "StartQuestpool":
                case "StopQuestpool":
                case "SetPlayerLevel":
                case "SendNpcMail":
                    return null;
                case "AddAchievement":
                    itemName = array[1] as string;

                    if (itemName != null && itemName.StartsWith("VisibleAot"))
                        itemTypeId = 1;
                    else return null;

                    break;
                case "NewIslandSlot":
                    itemName = defines.ISLAND_SLOT_NAME;
                    itemTypeId = Misc.ParseInt(array[1]);
                    break;
                case "BuildBuilding":
                    itemName = array[1] as string;
                    showIcon = true;

                    itemTypeId = 1;
                    i = 5;
                    break;
                default:
                    showIcon = true;
                    itemName = array[1] as string;

                    for (var j = 2; j < array.Length; j++)
                    {
                        itemName += ":" + array[j];
                    }
                    itemTypeName = itemDescription.displayName + ":" + itemDescription.displayIcon;

                    i = 5;
                    itemTypeId = 1;
                    break;
            }

            reward = new RewardEntryVO(itemTypeName, itemName, itemTypeId, i, showIcon, false);
            return reward;
        }

        /// <summary>
        /// Finds or creates the QuestGVO for this entity, then fills its state, category, timers,
        /// texts, buttons, conditions, rewards and penalties. It also drives advisors and reward
        /// windows. The overload at the start runs before reward children are read, so loot-table
        /// descriptions are already rewritten when createRewardDescription sees them. With notify
        /// false, only the list and its fields change; no per-quest notification or auto-selection
        /// happens.
        /// </summary>
        public virtual void updateQuest(RunningQuestVO questVO, bool notify = true)
        {
            ComponentVO parent = null;
            QuestDefinitionVO definition = null;
            QuestGVO quest = null;
            bool bool_addToTop = false;
            string poolname = null;
            RunningQuestVO parentQuest = null;
            int chapter = 0;
            Vector<ComponentVO> triggerVector = null;
            RunningTriggerVO runningTrigger = null;
            QuestConditionVO condition = null;
            Vector<ComponentVO> rewardVector = null;
            RewardEntryVO reward = null;
            ItemDefinitionVO itemDefinition = null;

            bool showSpecialRewardScreen = false;

            int visibleIslandID = 0;
            int playerID = 0;
            int islandId = 0;
            int ownerId = 0;
            string advisorId = null;
            AdvisorDefinition advisorDefitionFromAdvisorID = null;


            parent = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(questVO.parentEntityNr);
            definition = questVO.getDefinition();
            quest = findQuest(questVO.entityNr);
            // True for a new entry. New entries are inserted after their parent quest or appended,
            // not placed at the top.
            bool_addToTop = quest == null;

            if (bool_addToTop)
            {
                quest = new QuestGVO(questVO.entityNr);
            }

            quest.isAchievement = false;
            quest.name = definition.name;
            quest.title = lm.getText("QUL", quest.name, null);

            quest.lastQuestMode = questVO.mode.ordinal;
            // RUNNING, SHOW_REWARDS_WINDOW and QUEST_DONE count as accepted; any other mode, such
            // as SHOW_DESCRIPTION or INACTIVE, does not.
            quest.accepted = questVO.mode == State.RUNNING || questVO.mode == State.SHOW_REWARDS_WINDOW || questVO.mode == State.QUEST_DONE;
            quest.mode = questVO.mode;
            quest.solution = questVO.solution;
            quest.showPopup = definition.acceptState == AcceptMode.POPUP;
            quest.read = questVO.hasFlag(QuestUserFlags.read);

            // Reset on every update, so a timer from an earlier state disappears unless the
            // INACTIVE branch or a running timer trigger below sets it again.
            quest.timerType = 0;
            quest.startTime = questVO.startTime;

            quest.guiHighlighting = definition.guiHighlight;
            quest.advisorID = definition.advisorID;
            updateQuest(quest, questVO, questVO.entityNr);

            // The parent component is taken to be a quest pool, and its definition name becomes
            // the category.
            poolname = (parent as RunningPoolVO).definition.name;

            parentQuest = questVO.getQuestParent();

            if (parentQuest != null)
            {
                // The parent's QuestGVO may not be in the list yet, in which case parentQuest is
                // null and the new entry is appended. For an existing entry with no parent, the
                // earlier parentQuest value is kept.
                quest.parentQuest = findQuest(parentQuest.entityNr);
            }

            if (bool_addToTop)
            {
                if (quest.parentQuest != null)
                {
                    // Inserts directly after the parent, so children follow their parent in list
                    // order. This order is also what selectNextAvailableQuest walks.
                    questList.addItemAt(quest, questList.getItemIndex(quest.parentQuest) + 1);
                }
                else
                {
                    questList.addItem(quest);
                }
            }

            // The generic "Chapter" pool is split per chapter. For example, chapter id 2 gives the
            // category "pool_chapter2".
            if (poolname == "Chapter")
            {
                chapter = getCurrentChapterId();
                poolname = "pool_chapter" + chapter.ToString();
            }

            // Category work happens only for new entries or when the category name or visibility
            // changed. visible is assigned first because addQuestToCategory skips invisible
            // entries after recording the name.
            if (bool_addToTop || quest.category != poolname || quest.visible != questVO.isVisibleInQuestlist())
            {
                quest.visible = questVO.isVisibleInQuestlist();
                if (!bool_addToTop)
                {
                    moveQuestToCategory(quest, poolname);
                }
                else
                {
                    addQuestToCategory(quest, poolname);
                }
            }

            // Inactive quests show a type 1 timer valued at their start time.
            if (questVO.mode == State.INACTIVE)
            {
                quest.timerType = 1;
                quest.timerColor = 16117190;
                quest.timerValue = (int)quest.startTime;
            }

            setQuestTexts(quest, questVO);
            updateButtonStates(quest, questVO);

            if (GameSettingsVO.getNPCDefinitionById(definition.questGiver) != null)
            {
                quest.questGiver = GameSettingsVO.getNPCDefinitionById(definition.questGiver).name;
            }

            // Falls back to a fixed quest giver name when the NPC lookup finds nothing or gives an
            // empty name.
            if (quest.questGiver == null || quest.questGiver == string.Empty)
            {
                quest.questGiver = "Northburgh";
            }

            // Without costs in the definition, the previous cost list is kept.
            if (definition.costs != null)
            {
                quest.cost = CostUtil.toArrayList(definition.costs.list);
            }

            // The buyout price is copied only while the quest is running and unsolved; otherwise
            // the earlier rubieCosts value stays.
            if (quest.mode == State.RUNNING && quest.solution == Solution.OPEN)
            {
                quest.rubieCosts = questVO.mDefinition.buyout;
            }

            triggerVector = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.TRIGGER, questVO.entityNr);
            while (quest.conditions.Length < triggerVector.Length)
            {
                condition = new QuestConditionVO(quest);
            }

            // Conditions are addressed by each trigger's index, not by loop order.
            foreach (RunningTriggerVO triggerComponent in triggerVector)
            {
                runningTrigger = triggerComponent;

                condition = quest.conditions.getItemAt(runningTrigger.index) as QuestConditionVO;
                updateCondition(questVO, condition, runningTrigger);

                // Timers are shown only while running, and the last timer-type trigger in the
                // vector wins. For TIMER, the value is currentValue + amount: for example, 1000 +
                // 300 gives 1300. The color depends on whether the trigger is a lose trigger. The
                // online, session and zone time types show a type 2 timer based on the start time.
                if (questVO.mode == State.RUNNING)
                {
                    TriggerType triggerType = condition.triggerDefinition.type;
                    if (triggerType == TriggerType.TIMER)
                    {
                        quest.timerType = 1;
                        quest.timerValue = (int)(runningTrigger.currentValue + condition.triggerDefinition.amount);
                        if (condition.triggerDefinition.loseTrigger)
                        {
                            quest.timerColor = 14362901;
                        }
                        else
                        {
                            quest.timerColor = 6597120;
                        }
                    }
                    else if (triggerType == TriggerType.TIME_ONLINE || triggerType == TriggerType.TIME_SESSION || triggerType == TriggerType.TIME_ZONE)
                    {
                        quest.timerType = 2;
                        quest.timerValue = (int)quest.startTime;
                        quest.timerColor = 6597120;
                    }
                }
            }

            // Both reward lists are cleared and rebuilt on each update. An item is added to both
            // lists or to neither, so reward and rewardItems stay the same length and order.
            quest.reward.removeAll();
            quest.rewardItems.removeAll();
            quest.penalty.removeAll();
            rewardVector = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM_DESCRIPTION, questVO.entityNr);

            foreach (RunningItemDescriptionVO itemDescription in rewardVector)
            {
                reward = createRewardDescription(itemDescription);
                if (reward != null)
                {
                    quest.reward.addItem(reward);
                    quest.rewardItems.addItem(ItemGVO.createFromDescription(itemDescription));
                }
            }
            quest.rewardItems.refresh();

            // Quests whose definition has AcceptMode.ONLINE are accepted automatically by sending
            // ACCEPT as soon as they reach SHOW_DESCRIPTION.
            if (questVO.mode == State.SHOW_DESCRIPTION && definition.acceptState == AcceptMode.ONLINE)
            {
                response(QuestResponseType.ACCEPT, quest.id);
            }

            foreach (ItemDescriptionVO itemDescriptionVO in questVO.mDefinition.penaltyRewards)
            {
                itemDefinition = itemDescriptionVO.data.getItemDefinition();

                // Penalty items whose first action definition is marked doNotDisplay are skipped;
                // items without a definition or actions are always listed.
                if (itemDefinition != null && itemDefinition.actions.Length > 0)
                {
                    showSpecialRewardScreen = itemDefinition.actions[0].getActionDefinition().doNotDisplay;
                    if (showSpecialRewardScreen)
                        continue;
                }

                quest.penalty.addItem(ItemGVO.createFromDescription(itemDescriptionVO));
            }

            // A running quest starts its advisor only if the definition names one, the quest's
            // island is the visible island, and that island is unowned (0) or owned by this
            // player. Among USER_BUTTON triggers that succeeded with a non-empty adivsorID, the
            // last one's advisor is used. Otherwise the definition's advisor starts.
            if (questVO.mode == State.RUNNING)
            {
                visibleIslandID = @global.ui.mVisibleIslandId;
                playerID = @global.ui.mPlayerVO.playerID;
                islandId = questVO.island.islandId;
                ownerId = questVO.island.playerId;

                if (definition.advisorID != null)
                {
                    if (islandId == visibleIslandID)
                    {
                        if (ownerId == 0 || ownerId == playerID)
                        {
                            advisorId = null;
                            foreach (RunningTriggerVO triggerComponent in triggerVector)
                            {
                                runningTrigger = triggerComponent;

                                condition = quest.conditions.getItemAt(runningTrigger.index) as QuestConditionVO;

                                if (questVO.mode == State.RUNNING)
                                {
                                    if (condition.triggerDefinition.type == TriggerType.USER_BUTTON)
                                    {
                                        if (condition.succeeded && condition.triggerDefinition.adivsorID != string.Empty)
                                        {
                                            advisorId = condition.triggerDefinition.adivsorID;
                                        }
                                    }
                                }
                            }

                            if (advisorId != null)
                            {
                                AdvisorManager.startAdvisor(advisorId, false);
                            }
                            else
                            {
                                AdvisorManager.startAdvisor(definition.advisorID, false);
                            }

                        }
                    }
                }

            }
            else if (questVO.mode == State.QUEST_DONE || questVO.mode == State.SHOW_REWARDS_WINDOW)
            {
                // Once the quest is done or showing rewards, the advisor group of the definition's
                // advisor is removed.
                if (definition.advisorID != null)
                {
                    advisorDefitionFromAdvisorID = AdvisorDefinitionManager.getAdvisorDefinitionFromAdvisorID(definition.advisorID);
                    DynamicAdvisorProxy.getInstance().removeAdvisorGroup(advisorDefitionFromAdvisorID.mGroupID);
                }

            }

            if (!string.IsNullOrEmpty(definition.screenName))
            {
                // A non-empty screenName asks AssetManager for the streamed event screen.
                AssetManager.getStreamedEventScreen(definition.screenName, null);
            }

            // Runs for every mode. Besides reward windows, it registers the user trigger for the
            // quest.
            showQuestRewardWindow(questVO);

            if (notify)
            {
                if (bool_addToTop)
                {
                    sendNotification("QuestNew", quest);
                }
                else
                {
                    sendNotification("QuestChanged", quest);
                }

                // The opener popup appears when the quest is showing its description and the
                // definition uses AcceptMode.POPUP.
                if (quest.lastQuestMode == State.SHOW_DESCRIPTION.ordinal && quest.showPopup)
                {
                    this.sendNotification("ViewPanel", new PanelGVO("ViewQuestOpener", quest.id, true, false, false));
                }

                if (_LastActiveQuest == null)
                {
                    // Auto-selection here leaves highlighting off.
                    selectNextAvailableQuest(false);
                }
            }
        }

        /// <summary>
        /// A selected quest first loses its highlight and selection. It is removed from the list
        /// before its category is refreshed, so the refresh sees it gone and drops the category if
        /// it is now empty. Finally, the next visible quest is selected when the selection is
        /// empty.
        /// </summary>
        public virtual void removeQuest(int questId)
        {
            QuestGVO quest = null;

            quest = findQuest(questId);
            if (quest == null)
            {
                return;
            }

            if (quest.selected)
            {
                HighlightingSystemProxy.questEntryChanged(null);
                quest.selected = false;
                _LastActiveQuest = null;
            }

            questList.removeItem(quest);
            removeQuestFromCategory(quest, quest.category);

            ApplicationFacade.sendNotification(quest.isAchievement ? "AchievementRemoved" : "QuestRemoved", quest, null);

            if (_LastActiveQuest == null)
            {
                selectNextAvailableQuest(false);
            }
        }


        // achievement setter


        public virtual void updateAchievementFromRunningVO(RunningAchievementVO achievement, bool notify = true)
        {
            // Passes -1 as categoryId. updateAchievement uses that value only when no achievement
            // definition exists for the name.
            updateAchievement(achievement.entityNr, achievement.name, -1, notify);
        }

        public virtual void updateAchievementFromAchievementVO(AchievementVO achievement, bool notify = true)
        {
            QuestGVO quest = null;

            // notify is false so AchievementChanged is never sent for completed achievements.
            // succeeded and startTime are set after the call because updateAchievement resets
            // succeeded to false.
            quest = updateAchievement(achievement.entityNr, achievement.name, achievement.categoryId, false);
            quest.startTime = achievement.timeFinished;
            quest.succeeded = true;

            if (notify)
            {
                ApplicationFacade.sendNotification("AchievementGained", quest, null);
            }

        }

        /// <summary>
        /// Finds or appends the entry by id and fills its localized title, description and
        /// category. It builds one condition per running achievement trigger. With no running
        /// triggers, it builds one per definition trigger, marked succeeded with actualValue set to
        /// the trigger amount. Rewards come from running achievement item children, falling back to
        /// the definition's rewards when there are none.
        /// </summary>
        private QuestGVO updateAchievement(int id, string achievementName, int categoryId, bool notify = true)
        {
            AchievementDefinitionVO definition;
          
            QuestGVO quest = null;
            bool isNew = false;

            AchievementCategoryDefinitionVO categoryDefinition = null;

            QuestConditionVO condition = null;
            Vector<ComponentVO> triggerVector;
            RunningAchievementTriggerVO runningTrigger = null;
            int i = 0;

            Vector<ComponentVO> rewardVector;
            RewardEntryVO reward =  null;

            definition = GameSettingsVO.getAchievementDefinition(achievementName); // might be null

            quest = findQuest(id);
            isNew = quest == null;
            
            if (isNew)
            {
                quest = new QuestGVO(id);
                questList.addItem(quest);
            }

            // succeeded is reset on every call. Only updateAchievementFromAchievementVO sets it
            // back to true afterwards.
            quest.isAchievement = true;
            quest.succeeded = false;
            quest.description = lm.getText("ACT", achievementName, null);
            quest.title = lm.getText("ACN", achievementName, null);
            quest.name = achievementName;

            // With a definition, its categoryId wins over the parameter. Without one, the passed
            // categoryId is used, which is -1 from the running-VO path.
            if (definition == null)
            {
                categoryDefinition = GameSettingsVO.getAchievementCategoryDefinition(categoryId);
            }
            else
            {
                categoryDefinition = GameSettingsVO.getAchievementCategoryDefinition(definition.categoryId);
            }
            quest.category = categoryDefinition.name;
            quest.categoryId = categoryDefinition.id;
            quest.visible = !categoryDefinition.hidden;

            if (definition != null)
            {
                triggerVector = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.RUNNING_ACHIEVEMENT_TRIGGER, id);
                foreach (RunningAchievementTriggerVO trigger in triggerVector)
                {
                    runningTrigger = trigger;

                    condition = new QuestConditionVO(quest);

                    updateAcheivmentCondition(definition, condition, runningTrigger);
                }

                // Definition triggers used as a fallback are treated as already met, each showing
                // its full amount.
                if (triggerVector.Length == 0 && definition != null)
                {
                    for (i = 0; i < definition.triggerDefs.Length; i++)
                    {
                        condition = new QuestConditionVO(quest);

                        updateAcheivmentCondition(definition, condition, null, definition.triggerDefs[i]);
                    }
                }
            }

            // Only new entries join a category. A category change on a later update does not move
            // an existing achievement.
            if (isNew)
            {
                addQuestToCategory(quest, quest.category);
            }

            // Both the rewards list and rewardItems are cleared here, so repeated updates rebuild
            // them.
            rewardVector = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.RUNNING_ACHIEVEMENT_ITEM, id);           
            quest.reward.removeAll();
            quest.rewardItems.removeAll();

            foreach (ItemDescriptionVO item in rewardVector)
            {
                reward = createRewardDescription(item);

                if (reward != null)
                {
                    quest.reward.addItem(reward);
                    quest.rewardItems.addItem(ItemGVO.createFromDescription(item));
                }
            }

            // The definition's reward list is used only when the running component has no reward
            // children at all.
            if (rewardVector.Length == 0 && definition != null)
            {
                quest.reward.removeAll();
                for (i = 0; i < definition.rewards.Length; i++)
                {
                    reward = createRewardDescription(definition.rewards[i]);

                    if (reward != null)
                    {
                        quest.reward.addItem(reward);
                        quest.rewardItems.addItem(ItemGVO.createFromDescription(definition.rewards[i]));
                    }
                }
            }

            if (notify)
            {
                ApplicationFacade.sendNotification("AchievementChanged", quest, null);
            }

            return quest;
        }

        /// <summary>
        /// The category name is always recorded, but invisible entries are not added to any
        /// category array. A missing category is created lazily, sharing questList.source as its
        /// source, and then refreshed.
        /// </summary>
        private void addQuestToCategory(QuestGVO quest, string newCategoryName)
        {
            Array categoryArray = null;
            QuestCategoryGVO category = null;

            quest.category = newCategoryName;
            if (!quest.visible)
            {
                return;
            }

            categoryArray = (quest.isAchievement ? achievementCategories : questCategories);
            category = findCategory(categoryArray, newCategoryName);

            if (category == null)
            {
                category = new QuestCategoryGVO();
                category.name = newCategoryName;
                category.isAchievementsCategory = quest.isAchievement;
                category.quests.source = questList.source;
                categoryArray.push(category);
            }

            category.quests.refresh();
        }

        /// <summary>
        /// Does nothing when the category doesn't exist, for example when the entry was invisible
        /// and never added. After the refresh, an empty category is spliced out of its array.
        /// </summary>
        private void removeQuestFromCategory(QuestGVO quest, string categoryName)
        {
            Array categories = null;
            QuestCategoryGVO category = null;

            categories = (quest.isAchievement ? achievementCategories : questCategories);
            category = findCategory(categories, categoryName);
            if (category != null)
            {
                category.quests.refresh();
                if (category.quests.Length <= 0)
                {
                    categories.splice(categories.indexOf(category), 1u);
                }
            }
        }

        /// <summary>
        /// The old name is read before addQuestToCategory overwrites quest.category, so the old
        /// category can still be found and refreshed.
        /// </summary>
        private void moveQuestToCategory(QuestGVO quest, string newCategoryName)
        {
            Array categories = null;
            string currentCategoryName = null;

            categories = (quest.isAchievement ? achievementCategories : questCategories);
            currentCategoryName = quest.category;

            addQuestToCategory(quest, newCategoryName);
            removeQuestFromCategory(quest, currentCategoryName);
        }


        // condition setter

        public virtual void updateCondition(RunningQuestVO runningQuest, QuestConditionVO condition, RunningTriggerVO trigger)
        {
            // A solved fail condition becomes failed, a solved normal condition becomes succeeded,
            // and an unsolved trigger leaves both false. The trigger definition comes from the
            // running quest by trigger index.
            condition.id = trigger.entityNr;
            condition.failed = trigger.solved && condition.isFailCondition;
            condition.succeeded = trigger.solved && !condition.isFailCondition;
            condition.actualValue = trigger.currentValue;

            condition.triggerDefinition = runningQuest.getTriggerDefinition(trigger.index);
            condition.hardCurrency = 0;
        }

        public virtual void updateAcheivmentCondition(AchievementDefinitionVO achievementDefinition, QuestConditionVO condition, RunningTriggerVO trigger = null, TriggerDefinitionVO triggerDef = null)
        {

            // Without a running trigger, triggerDef must be given. The condition is shown as met,
            // with id 0 and its full amount.
            if (trigger == null)
            {
                condition.id = 0;
                condition.failed = false;
                condition.succeeded = true;
                condition.actualValue = triggerDef.amount;

                condition.triggerDefinition = triggerDef;
            }
            else
            {
                condition.id = trigger.entityNr;
                condition.failed = trigger.solved && condition.isFailCondition;
                condition.succeeded = trigger.solved && !condition.isFailCondition;
                condition.actualValue = trigger.currentValue;

                condition.triggerDefinition = achievementDefinition.getTriggerDefinition(trigger.index);
            }
            condition.hardCurrency = 0;
        }

        /// <summary>
        /// Button states are numeric codes. For ok: 1 means not accepted, 5 won, 6 lost, 3
        /// something payable, and 0 none. Delete is 1 when the quest can be declined. Close is 2
        /// with a definition close button and 1 without. Inactive quests get ok 0, delete 0 and
        /// close 2, then return early.
        /// </summary>
        private void updateButtonStates(QuestGVO quest, RunningQuestVO questVO)
        {
            quest.finishForHardCurrencyButtonState = 0;
            if (questVO.mode == State.INACTIVE)
            {
                quest.okButtonState = 0;
                quest.deleteButtonState = 0;
                quest.closeButtonState = 2;
                return;
            }

            if (quest.mode == State.RUNNING && quest.solution == Solution.OPEN && questVO.mDefinition.buyout > 0)
            {
                // The hard-currency finish button appears only for running, unsolved quests that
                // have a positive buyout.
                quest.finishForHardCurrencyButtonState = 1;
            }

            if (!quest.accepted)
            {
                quest.okButtonState = 1;
            }
            else
            {
                if (questVO.solution == Solution.WON)
                {
                    quest.okButtonState = 5;
                }
                else
                {
                    if (questVO.solution == Solution.LOST)
                    {
                        quest.okButtonState = 6;
                    }
                    else
                    {
                        if (questVO.canSomethingBePayed())
                        {
                            quest.okButtonState = 3;
                        }
                        else
                        {
                            quest.okButtonState = 0;
                        }
                    }
                }
            }

            if (canTheQuestBeDeclined(questVO))
            {
                quest.deleteButtonState = 1;
            }
            else
            {
                quest.deleteButtonState = 0;
            }

            if (questVO.getDefinition().hasCloseButton)
            {
                quest.closeButtonState = 2;
            }
            else
            {
                quest.closeButtonState = 1;
            }

            // When no other button is active, close is forced to 2.
            if (quest.finishForHardCurrencyButtonState == 0 && quest.okButtonState == 0 && quest.deleteButtonState == 0)
            {
                quest.closeButtonState = 2;
            }
        }

        #endregion


        #region internal helper

        public virtual QuestGVO findQuest(int id)
        {

            // Linear search over the shared list, so an id matches a quest or an achievement
            // alike. Returns null when none is found.
            foreach (QuestGVO quest in questList.source)
            {
                if (quest.id == id)
                {
                    return quest;
                }
            }
            return null;
        }

        public virtual QuestCategoryGVO findCategory(Array categories, string categoryName)
        {

            // Returns the first category with the exact name, or null.
            foreach (QuestCategoryGVO category in categories)
            {
                if (category.name == categoryName)
                {
                    return category;
                }
            }
            return null;
        }

        private QuestConditionVO findCondition(QuestGVO quest, int id)
        {

            // Condition ids are trigger entity numbers, or 0 for achievement conditions built from
            // definitions. With several such conditions, the first one with id 0 is returned.
            foreach (QuestConditionVO condition in quest.conditions.source)
            {
                if (condition.id == id)
                {
                    return condition;
                }
            }
            return null;
        }


        /// <summary>
        /// Sets the full text, hint and description of the quest depending on its solution.
        /// </summary>
        public virtual void setQuestTexts(QuestGVO quest, RunningQuestVO questVO)
        {
            // The main text key depends on the solution: QFMW when won, QFML when lost, QOM
            // otherwise, each given the avatar gender. For hint and description, a finished quest
            // prefers its QF* key and falls back to the QO* key when that text is missing. When
            // neither exists, the field becomes null.
            if (questVO.solution == Solution.WON)
            {
                quest.text = lm.getText("QFMW", quest.name, new Array { AvatarProxy.getInstance().getAvatarGender() });
            }
            else if (questVO.solution == Solution.LOST)
            {
                quest.text = lm.getText("QFML", quest.name, new Array { AvatarProxy.getInstance().getAvatarGender() });
            }
            else
            {
                quest.text = lm.getText("QOM", quest.name, new Array { AvatarProxy.getInstance().getAvatarGender() });
            }

            if (questVO.solution != Solution.OPEN && lm.isTextAvailable("QFH", quest.name))
            {
                quest.hint = lm.getText("QFH", quest.name, null);
            }
            else if (lm.isTextAvailable("QOH", quest.name))
            {
                quest.hint = lm.getText("QOH", quest.name, null);
            }
            else
            {
                quest.hint = null;
            }

            if (questVO.solution != Solution.OPEN && lm.isTextAvailable("QFD", quest.name))
            {
                quest.description = lm.getText("QFD", quest.name, null);
            }
            else if (lm.isTextAvailable("QOD", quest.name))
            {
                quest.description = lm.getText("QOD", quest.name, null);
            }
            else
            {
                quest.description = null;
            }
        }

        public virtual void completeQuestConditionForHardCurrencyInternal(QuestConditionVO questCondition)
        {
            // Changes only local state; no message is sent to the server.
            questCondition.succeeded = true;
            checkCompleted(questCondition.quest);
        }

        /// <summary>
        /// Does nothing for unaccepted quests. If every condition has succeeded, the solution
        /// becomes WON. A quest with no conditions also becomes WON, because all_ok starts true.
        /// </summary>
        private void checkCompleted(QuestGVO quest)
        {
            bool all_ok = false;
            int i = 0;
            QuestConditionVO condition = null;
            if (!quest.accepted)
            {
                return;
            }
            all_ok = true;
            for (i = 0; i < quest.conditions.Length; i = i + 1)
            {
                condition = quest.conditions.getItemAt(i) as QuestConditionVO;
                if (!condition.succeeded)
                {
                    all_ok = false;
                    break;
                }
            }
            if (all_ok)
                quest.solution = Solution.WON;
        }

        private bool canTheQuestBeDeclined(RunningQuestVO _questVO)
        {
            // Declinable only if the definition allows it and the quest is running or showing its
            // description.
            return _questVO != null
                && _questVO.getDefinition() != null
                && _questVO.getDefinition().canBeDeclined
                && (_questVO.mode == State.RUNNING || _questVO.mode == State.SHOW_DESCRIPTION);
        }

        public virtual void declineQuest(int entityNr)
        {
            // Sends the DECLINE response only. The local entry stays until a later removeQuest
            // call.
            response(QuestResponseType.DECLINE, entityNr);
        }

        /// <summary>
        /// Advances past every chapter that already has a "TutChapter&lt;n&gt;" achievement. For
        /// example, if TutChapter0 and TutChapter1 exist, it returns 2. Because the counter is
        /// cached, a later call never returns a smaller chapter.
        /// </summary>
        private int getCurrentChapterId()
        {
            while (ZoneProxy.getAchievement("TutChapter" + _CurrentChapter) != null)
            {
                ++_CurrentChapter;
            }
            return _CurrentChapter;
        }

        /// <summary>
        /// Reward windows open only in SHOW_REWARDS_WINDOW, chosen by the definition's
        /// showRewardWindow type. The level-up types go to LevelUpPanelProxy. Chapter and event
        /// types open their panels. Any other type opens the detailed screen for quests with an
        /// advisor, or else the quest opener.
        /// </summary>
        private void showQuestRewardWindow(RunningQuestVO questVO)
        {
            if (questVO.mode == State.SHOW_REWARDS_WINDOW)
            {
                if (questVO.getDefinition().showRewardWindow == RewardWindowType.CITY_LEVEL_UP)
                {
                    levelUpPanelProxy.getCityLevelUpData(questVO);
                }
                else if (questVO.getDefinition().showRewardWindow == RewardWindowType.PLAYER_LEVEL_UP)
                {
                    levelUpPanelProxy.getPlayerLevelUpData(questVO);
                }
                else if (questVO.getDefinition().showRewardWindow == RewardWindowType.CHAPTER_UP)
                {
                    this.sendNotification("ViewPanel", new PanelGVO("ChapterUp", questVO, true, false, false));
                }
                else if (questVO.getDefinition().showRewardWindow == RewardWindowType.SHOW_EVENT)
                {
                    this.sendNotification("ViewPanel", new PanelGVO("ShowEvent", questVO, true, false, false));
                }
                else
                {
                    QuestGVO quest = findQuest(questVO.entityNr);
                    bool hasAdvisor = quest.advisorID != null && quest.advisorID != string.Empty;

                    if (quest != null && hasAdvisor && questVO.mode == State.SHOW_REWARDS_WINDOW)
                    {
                        ApplicationFacade.sendNotification("QUEST_SHOW_DETAILED_SCREEN", quest, null);
                    }
                    else
                    {
                        this.sendNotification("ViewPanel", new PanelGVO("ViewQuestOpener", questVO.entityNr, true, false, false));
                    }
                }
            }

            // Runs for every mode, not only when a reward window is shown.
            UserTriggerController.addUserTrigger(questVO);
        }

        public virtual bool check4QuestPopup(int questID)
        {
            QuestGVO quest = findQuest(questID);
            // True when the known quest last showed its description with a popup definition, or is
            // showing rewards.
            return quest != null && ((quest.lastQuestMode == State.SHOW_DESCRIPTION.ordinal && quest.showPopup) || quest.lastQuestMode == State.SHOW_REWARDS_WINDOW.ordinal);
        }


        /// <summary>
        /// Updates only a condition that already exists for the trigger; an unknown quest or
        /// trigger is ignored. TriggerChanged carries the quest id.
        /// </summary>
        public virtual void triggerChanged(RunningQuestVO runningQuest, RunningTriggerVO trigger)
        {
            QuestGVO quest = null;
            QuestConditionVO questCondition = null;

            quest = findQuest(trigger.parentEntityNr);
            if (quest != null)
            {
                questCondition = findCondition(quest, trigger.entityNr);
                if (questCondition != null)
                {
                    updateCondition(runningQuest, questCondition, trigger);
                    ApplicationFacade.sendNotification("TriggerChanged", quest.id, null);
                }
            }
        }

        /// <summary>
        /// With more than one condition, appends a letter to the definition name: 'a' plus
        /// position. For example, position 2 of 3 gives name + "c". A single condition uses the
        /// plain name.
        /// </summary>
        public virtual string getConditionNameId(QuestDefinitionVO def, int position, int length)
        {
            if (length > 1)
            {
                return def.name + ((char)(97 + position)).ToString();
            }
            return def.name;
        }

        /// <summary>
        /// Builds a QuestResponseVO and sends it as QUEST_RESPONSE, without changing local state.
        /// </summary>
        public virtual void response(QuestResponseType _response, int _questId)
        {
            QuestResponseVO questResponseVO = null;

            questResponseVO = new QuestResponseVO();
            questResponseVO.response = _response;
            questResponseVO.questId = _questId;

            @global.ui.mClientMessages.sendMessage(COMMAND.QUEST_RESPONSE, questResponseVO);
        }

        /// <summary>
        /// The bit is ORed into the local userFlags first, so reads of the running VO see it at
        /// once. The message sets that mask and removes nothing. For example, existing flags 0b01
        /// with bitmask 0b10 give 0b11 locally.
        /// </summary>
        private void sendQuestUserFlagsToServer(int _questEntityId, QuestUserFlags _flag)
        {
            if (_questEntityId == 0)
                return;

            RunningQuestVO questObject = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(_questEntityId)  as RunningQuestVO;
            if (questObject == null)
                return;

            questObject.userFlags |= _flag.bitmask;

            QuestSetUserFlags questSetUserFlags = new QuestSetUserFlags();
            questSetUserFlags.questEntityId = _questEntityId;
            questSetUserFlags.setFlagsMask = _flag.bitmask;
            questSetUserFlags.removeFlagsMask = 0;

            @global.ui.mClientMessages.sendMessage(COMMAND.SET_QUEST_FLAGS, questSetUserFlags);
        }

        /// <summary>
        /// Returns the parent entity number of the first location behavior that matches both the
        /// object and the island, or -1 when none matches.
        /// </summary>
        public static int isQuestTarget(int _objectEntityNr, int _islandId)
        {
            Vector<ComponentVO> allLocationBehaviors = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LOCATION_BEHAVIOR);

            foreach (LocationBehaviorVO locationBehavior in allLocationBehaviors)
            {
                if (locationBehavior.locationEntityId == _objectEntityNr && locationBehavior.locationIslandId == _islandId)
                {
                    return locationBehavior.parentEntityNr;
                }
            }

            return -1;
        }

        /// <summary>
        /// Like triggerChanged, this updates an existing condition only. Unlike it, no notification
        /// is sent.
        /// </summary>
        public virtual void achievementTriggerChanged(RunningAchievementTriggerVO trigger)
        {
            QuestGVO quest = null;
            RunningAchievementVO runningAchievement = null;
            AchievementDefinitionVO achievementDefinition = null;
            QuestConditionVO questCondition = null;

            quest = findQuest(trigger.parentEntityNr);
            if (quest == null) return;

            runningAchievement = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(trigger.parentEntityNr)  as RunningAchievementVO;
            achievementDefinition = GameSettingsVO.getAchievementDefinition(runningAchievement.name);

            questCondition = findCondition(quest, trigger.entityNr);
            if (questCondition != null)
            {
                updateAcheivmentCondition(achievementDefinition, questCondition, trigger);
            }
        }

        public static int getQuestEntityNrForShip(Ship _ship)
        {
            Vector<ComponentVO> behaviorDatalist = null;
            int entityNrBehavior = 0;

            Vector<ComponentVO> allQuests = null;

            // make sure it is a quest ship
            if (_ship.mShipVO == null || !_ship.mShipVO.hasFlag(ShipFlags.QUEST_SHIP))
            {
                return -1;
            }

            behaviorDatalist = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LOCATION_BEHAVIOR);
            entityNrBehavior = -1;

            // find matching behavior
            foreach (LocationBehaviorVO localBehavior in behaviorDatalist)
            {
                // Only behaviors whose island id is below 1 are matched against the ship's entity
                // number.
                if (localBehavior.locationIslandId < 1 && localBehavior.locationEntityId == _ship.mEntityNummer)
                {
                    entityNrBehavior = localBehavior.parentEntityNr;
                    break;
                }
            }

            // the ship is not controlled by a quest
            if (entityNrBehavior == -1)
                return -1;


            allQuests = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.QUEST);

            // find the parent quest and give back entity nr.

            foreach (RunningQuestVO runningQst in allQuests)
            {
                if (runningQst.parentEntityNr == entityNrBehavior)
                    return runningQst.entityNr;
            }


            return -1;
        }

        /// <summary>
        /// Selects the quest with the given questID, marks it as read and updates the highlighting
        /// </summary>
        public virtual bool selectQuest(int questID, bool _activateHighlighting = true)
        {
            // Achievements and unknown ids return false and leave the selection unchanged.
            QuestGVO quest = null;
            quest = findQuest(questID);
            if (quest == null || quest.isAchievement) { return false; }

            if (_LastActiveQuest != null) _LastActiveQuest.selected = false;

            _LastActiveQuest = quest;
            _LastActiveQuest.selected = true;

            // Marks the entry read locally and sends the read flag to the server, once per unread
            // quest.
            if (!_LastActiveQuest.read)
            {
                _LastActiveQuest.read = true;
                sendQuestUserFlagsToServer(_LastActiveQuest.id, QuestUserFlags.read);
            }

            // Affordability of the quest's costs is recomputed against the current goods and
            // player on every selection.
            CostUtil.updateAffordabillity(_LastActiveQuest.cost, @global.ui.mCurrentGoodsContainer, @global.ui.mPlayerVO);

            if (_activateHighlighting)
            {
                // For ok states 5 and 4, highlighting is cleared instead of pointing at the quest.
                if (_LastActiveQuest.okButtonState == 5 ||
                    _LastActiveQuest.okButtonState == 4)
                {
                    HighlightingSystemProxy.questEntryChanged(null);
                }
                else
                {
                    HighlightingSystemProxy.questEntryChanged(_LastActiveQuest);
                }
            }

            ApplicationFacade.sendNotification("QuestSelected", _LastActiveQuest, null);
            return true;
        }

        public virtual void deselectQuest()
        {
            // Always clears the highlight and sends QuestDeselected, even when nothing was
            // selected.
            if (_LastActiveQuest != null)
            {
                _LastActiveQuest.selected = false;
            }

            _LastActiveQuest = null;
            HighlightingSystemProxy.questEntryChanged(_LastActiveQuest);

            ApplicationFacade.sendNotification("QuestDeselected", null, null);
        }

        /// <summary>
        /// Uses its own selection slot, so selecting an achievement leaves the selected quest
        /// alone. read is set only locally; no flag is sent to the server.
        /// </summary>
        public virtual bool selectAchievement(int achievementId)
        {
            QuestGVO quest = null;
            quest = findQuest(achievementId);
            if (quest == null || !quest.isAchievement) { return false; }

            if (_LastActiveAchievement != null) _LastActiveAchievement.selected = false;
            _LastActiveAchievement = quest;
            _LastActiveAchievement.selected = true;
            _LastActiveAchievement.read = true;
            ApplicationFacade.sendNotification("AchievementSelected", _LastActiveAchievement, null);
            return true;
        }

        private void selectNextAvailableQuest(bool _activateHighlighting)
        {
            // Picks the first visible non-achievement entry in list order. Because new quests are
            // placed after their parents, this follows parent-then-child order. With no candidate,
            // the selection is cleared.
            foreach (QuestGVO quest in questList.source)
            {
                if (quest != null && quest.visible && !quest.isAchievement)
                {
                    selectQuest(quest.id, _activateHighlighting);
                    return;
                }
            }
            deselectQuest();
        }

        #endregion


        // Accessor
        public QuestGVO LastActiveAchievement { get { return _LastActiveAchievement; } }
    }
}
