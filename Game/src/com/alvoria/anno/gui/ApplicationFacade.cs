/*
 * Acts as the application's PureMVC facade, kept in the facade registry under the key NAME, and
 * holds the notification name strings that senders, commands and mediators match on. startup()
 * constructs the facade, and the base Facade constructor then runs initializeModel,
 * initializeController and initializeView in that order. As a result, the save-system proxy exists
 * before any command is bound, and every command is bound before the first mediator registers. The
 * static helpers such as initialize and sendNotification look the instance up by NAME on every
 * call and forward to it. sendUiNotification sends show and hide requests under one central name
 * and all other UI notifications under the view's own name, while each screen's prepare request is
 * bound to a PrepareViewCommand for that screen's mediator type.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AOT.Gui;
using com.alvoria.anno.gui.view;
using AOT.SaveSystem;
using Mediators = AOT.Mediators;
using AOT.Commands;
using RalroTix.Gui;
using RalroTix.Resources;

namespace com.alvoria.anno.gui {
    /// <summary>
    /// A concrete Facade for this PureMVC implementation.
    /// </summary>
    public class ApplicationFacade : Facade {
        #region NOTIFICATION TYPES

        /// <summary>A constant to identify the name of this application</summary>
        public const string NAME = "AOT";
        /// <summary>
        /// The string value, not the constant's name, is what identifies the notification. Both
        /// BUILDING_UPGRADED and BUILDING_UPGRADE-style names may share strings, so check the value
        /// when adding one.
        /// </summary>
        public const string BUILDING_UPGRADED = "Buildingupgraded";
        /// <summary>
        /// Same string as QUEST_ADDED: both constants name one notification, and a listener for
        /// either receives both.
        /// </summary>
        public const string QUEST_NEW = "QuestNew";
        /// <summary>
        /// PureMVC looks observers up by the exact string, and case counts, so sending
        /// "transporterschanged" would reach none of the listeners registered under this constant.
        /// Senders and listeners should both reference the constant rather than retype the value.
        /// </summary>
        public const string TRANSPORTERS_CHANGED = "TransportersChanged";

        /// <summary>Notification to prepare the fertilities view.</summary>
        public const string PREPARE_FERTILITIES_VIEW = "PREPARE_FERTILITIES_VIEW";
        /// <summary>Notification to prepare the resources item view.</summary>
        public const string PREPARE_RESOURCES_ITEM_VIEW = "PREPARE_RESOURCES_ITEM_VIEW";
        /// <summary>Notification to prepare the building item view.</summary>
        public const string PREPARE_BUILDING_ITEM_VIEW = "PREPARE_BUILDING_ITEM_VIEW";
        /// <summary>Notification to prepare the extender view.</summary>
        public const string PREPARE_EXTENDER_VIEW = "PREPARE_EXTENDER_VIEW";
        /// <summary>Notification to prepare the island screen's panel fog.</summary>
        public const string PREPARE_ISLANDSCREEN_PANEL_FOG = "PREPARE_ISLANDSCREEN_PANEL_FOG";
        /// <summary>Notification to prepare the island map view.</summary>
        public const string PREPARE_ISLANDMAP_VIEW = "PREPARE_ISLANDMAP_VIEW";
        /// <summary>Notification to prepare the local push notification view.</summary>
        public const string PREPARE_LOCAL_PUSH_NOTIFICATION_VIEW = "PREPARE_LOCAL_PUSH_NOTIFICATION_VIEW";
        /// <summary>Notification to prepare the detail harbour master view.</summary>
        public const string PREPARE_DETAIL_HARBOURMASTER_VIEW = "PREPARE_DETAIL_HARBOURMASTER_VIEW";
        
        /// <summary>
        /// From here to the lifecycle names, the values repeat the constant names in upper case,
        /// whereas the block that starts at FLYOUT_COMPLETE uses CamelCase values. Both styles
        /// share one pool of names, so a new value has to be checked against both blocks before it
        /// is added.
        /// </summary>
        public const string RESOURCES_ALL_AVAILABLE = "RESOURCES_ALL_AVAILABLE";
        /// <summary>
        /// ISLAND_SELECTED, SWITCH_ISLAND and ISLAND_CHANGED are three separate strings, so a
        /// listener interested in one of them does not receive the other two.
        /// </summary>
        public const string ISLAND_SELECTED = "ISLAND_SELECTED";

        public const string SUPRESS_ISLANDSCREEN_TRANSITION = "SUPRESS_ISLANDSCREEN_TRANSITION";
        /// <summary>
        /// SET_ITEM_PRODUCTION_FINISHED_PENDING and PRODUCTION_ORDER_PLACED are different names
        /// from the CamelCase ITEM_PRODUCTION_CHANGED and PRODUCTION_CHANGED below, and each has
        /// its own listeners.
        /// </summary>
        public const string SET_ITEM_PRODUCTION_FINISHED_PENDING = "SET_ITEM_PRODUCTION_FINISHED_PENDING";
        public const string PRODUCTION_ORDER_PLACED = "PRODUCTION_ORDER_PLACED";
        public const string SHOW_LOADING_PROGRESS = "SHOW_LOADING_PROGRESS";
        public const string BUILDING_COST_DETERMINED = "BUILDING_COST_DETERMINED";
        /// <summary>
        /// The two handle notifications are separate strings, alongside the separate BuildingHandle
        /// and DragHandle prepare bindings in initializeController. A listener has to register for
        /// each handle it cares about.
        /// </summary>
        public const string BUILDING_HANDLE_DISAPPEARED = "BUILDING_HANDLE_DISAPPEARED";
        public const string DRAG_HANDLE_DISAPPEARED = "DRAG_HANDLE_DISAPPEARED";
        public const string BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY = "BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY";
        /// <summary>
        /// MSG_LOADING and MSG_CONTACTING_SERVER are re-read from LocaManager on every access, so a
        /// listener that reads them again after this notification gets whatever text LocaManager
        /// returns at that moment, since nothing is cached in this class.
        /// </summary>
        public const string LOCA_LANGUAGE_CHANGED = "LOCA_LANGUAGE_CHANGED";
        public const string BUILDING_SELECTED_DONE = "BUILDING_SELECTED_DONE";
        public const string CENTER_GO = "CENTER_GO";
        public const string CENTER_SHIP = "CENTER_SHIP";
        public const string START_POS = "START_POS";
        public const string ISLAND_UPDATE = "ISLAND_UPDATE";
        public const string SHOW_MESSAGE_COMPOSE = "SHOW_MESSAGE_COMPOSE";
        public const string HIDE_MESSAGE = "HIDE_MESSAGE";
        /// <summary>
        /// BUILDING_HILIGHT and BUILDING_UNHILIGHT pair with SHIP_HILIGHT and SHIP_UNHILIGHT near
        /// the end of this region. All four are distinct strings, so buildings and ships are
        /// highlighted through separate notifications.
        /// </summary>
        public const string BUILDING_HILIGHT = "BUILDING_HILIGHT";
        public const string BUILDING_UNHILIGHT = "BUILDING_UNHILIGHT";
        public const string WALLY_SELECTED = "WALLY_SELECTED";
        public const string ADD_FLOATING_COSTS = "ADD_FLOATING_COSTS";
        public const string ADD_FLOATING_ICONS = "ADD_FLOATING_ICONS";
        public const string MESSAGE_INBOX_CHANGED = "MESSAGE_INBOX_CHANGED";
        public const string MESSAGE_OUTBOX_CHANGED = "MESSAGE_OUTBOX_CHANGED";
        /// <summary>
        /// NOTIFICATION_ADDED and NOTIFICATION_REMOVED differ from the CamelCase
        /// ADD_UI_NOTIFICATION and REMOVE_UI_NOTIFICATION. They are also not the UiNotification
        /// objects that sendUiNotification sends, which travel under a view's name or under
        /// "UiViewStateMediator".
        /// </summary>
        public const string NOTIFICATION_ADDED = "NOTIFICATION_ADDED";
        public const string NOTIFICATION_REMOVED = "NOTIFICATION_REMOVED";
        public const string PLACED_BUILDING_FAIL = "PLACED_BUILDING_FAIL";
        public const string DELETE_BUILDING = "DELETE_BUILDING";
        public const string NOT_ENOUGH_CREDIT = "NOT_ENOUGH_CREDIT";

        /// <summary>
        /// The three lifecycle values are separate names, with no shared name that covers both
        /// background and foreground. A listener that needs both transitions must list
        /// APP_IN_BACKGROUND and APP_IN_FOREGROUND individually.
        /// </summary>
        public const string APP_ON_DESTROY = "APP_ON_DESTROY";
        public const string APP_IN_BACKGROUND = "APP_IN_BACKGROUND";
        public const string APP_IN_FOREGROUND = "APP_IN_FOREGROUND";

        /// <summary>
        /// CHAT_WHISPERED is a different string from START_WHISPER further down, so a whisper being
        /// started and a whisper being received are two different notifications.
        /// </summary>
        public const string CHAT_WHISPERED = "CHAT_WHISPERED";
        public const string ENABLE_ALL_GUI = "ENABLE_ALL_GUI";

        public const string NGUI_RECIPIENT_PRESSED_IN_MESSAGES = "NGUI_RECIPIENT_PRESSED_IN_MESSAGES";
        public const string NGUI_TOPIC_PRESSED_IN_MESSAGES = "NGUI_TOPIC_PRESSED_IN_MESSAGES";

        public const string CUSTOMER_SUPPORT_MESSAGE = "CUSTOMER_SUPPORT_MESSAGE";

        public const string RATE_LEVEL_REACHED = "RATE_LEVEL_REACHED";

        /// <summary>
        /// Success and failure of the social authentication come under two names, so a listener
        /// waiting on the outcome needs both in its interest list to hear either result.
        /// </summary>
        public const string SOCIAL_INIT_AUTH_SUCCESS = "SOCIAL_INIT_AUTH_SUCCESS";
        public const string SOCIAL_INIT_AUTH_FAIL = "SOCIAL_INIT_AUTH_FAIL";

        /// <summary>
        /// Unlike its upper-case neighbours, this constant has the CamelCase value
        /// "ExpandingInterfacesUpdated". It is also unrelated to DISABLE_EXPANDING_INTERFACES,
        /// which belongs to the debug flags.
        /// </summary>
        public const string EXPANDING_INTERFACES_UPDATED = "ExpandingInterfacesUpdated";
        public const string CITY_UPGRADE_PERCENT_UPDATE = "CITY_UPGRADE_PERCENT_UPDATE";
        
        /// <summary>
        /// OPTIONS_SCREEN_OPENED and OPTIONS_SCREEN_CLOSED are different strings from VIEW_OPTIONS
        /// and HIDE_OPTIONS below. A listener for the screen's open state does not receive the view
        /// requests, and the reverse also holds.
        /// </summary>
        public const string OPTIONS_SCREEN_OPENED = "OPTIONS_SCREEN_OPENED";
        public const string OPTIONS_SCREEN_CLOSED = "OPTIONS_SCREEN_CLOSED";

        public const string TOGGLE_RESOURCE_DETAIL = "TOGGLE_RESOURCE_DETAIL";
        public const string TOGGLE_NEED_DETAIL = "TOGGLE_NEED_DETAIL";

        public const string NOTHING_SELECTED = "NOTHING_SELECTED";

        /// <summary>
        /// SAVEGAME_READY and SAVEGAME_IS_DIFFENT_IN_CLOUD are two separate outcomes, each with its
        /// own name. The save system's proxy is registered in initializeModel, so it exists before
        /// either can be sent.
        /// </summary>
        public const string SAVEGAME_READY = "SAVEGAME_READY";
        public const string SAVEGAME_IS_DIFFENT_IN_CLOUD = "SAVEGAME_IS_DIFFENT_IN_CLOUD";
        
        /// <summary>
        /// The server popup and selection names sit beside the PanelServerItemPopup and
        /// PanelServerSelectionScreen prepare bindings in initializeController. Those bindings are
        /// keyed on derived names, not on these constants.
        /// </summary>
        public const string TOOGLE_SERVER_ITEM_POPUP = "TOOGLE_SERVER_ITEM_POPUP";
        public const string REQUEST_SERVER_SELECTION = "REQUEST_SERVER_SELECTION";
        public const string SWITCH_SERVER = "SWITCH_SERVER";

        public const string DEPOSIT_SELECTED = "DEPOSIT_SELECTED";

        public const string USE_RUBIES_FOR_ITEM = "USE_RUBIES_FOR_ITEM";

        public const string SHOW_NOTIFICATION_MESSAGE = "SHOW_NOTIFICATION_MESSAGE";

        public const string AVATAR_UPDATED_LOCAL = "AVATAR_UPDATED_LOCAL";

        /// <summary>
        /// From here on the values are mostly CamelCase and several differ from their constant
        /// names. Only the string is compared, so code must never build a value from a constant's
        /// name.
        /// </summary>
        public const string FLYOUT_COMPLETE = "FlyoutComplete";
        public const string LOAD_FONT = "LoadFont";
        /// <summary>
        /// initialize(bool) sends this name, and initializeController binds it to
        /// InitializeCommand. The binding is made once, and PureMVC creates a new command object
        /// each time the notification is sent.
        /// </summary>
        public const string INITIALIZE = "Initialize";
        /// <summary>
        /// initializeController binds this to StartupCommand, but no helper in this class sends it.
        /// A caller has to send it through sendNotification(STARTUP) after startup() has
        /// constructed the facade.
        /// </summary>
        public const string STARTUP = "Startup";
        public const string INIT_DCONSOLE = "InitDConsole";

        public const string GAMESETTINGS_RECEIVED = "GamesettingsReceived";
        /// <summary>
        /// Its value is "RefreshInventory", not the constant's name.
        /// </summary>
        public const string INVENTORY_CHANGED = "RefreshInventory";
        /// <summary>
        /// GOODS_INITIALIZED, ISLAND_GOODS_CHANGED, BUILDING_GOODS_CHANGED and GOODS_CHANGED near
        /// the end are four distinct strings. A listener for one goods event receives none of the
        /// others.
        /// </summary>
        public const string GOODS_INITIALIZED = "GoodsInitialized";
        public const string ISLAND_GOODS_CHANGED = "IslandGoodsChanged";
        public const string BUILDING_GOODS_CHANGED = "BuildingGoodsChanged";
        public const string PRODUCTION_CHANGED = "ProductionChanged";
        public const string ITEM_PRODUCTION_CHANGED = "ItemProductionChanged";
        /// <summary>
        /// Several data sets have an initialized name and a changed name: inhabitants, global
        /// player data and economic statistics. A listener that needs both the first values and
        /// later updates must register for both names of the pair.
        /// </summary>
        public const string INHABITANTS_INITIALIZED = "InhabitantsInitialized";
        public const string INHABITANTS_CHANGED = "InhabitantsChanged";
        /// <summary>
        /// NEED_OR_CONSUMPTION_CHANGED is a different string from CONSUMPTION_CHANGED below, so
        /// listening to one does not deliver the other.
        /// </summary>
        public const string NEED_OR_CONSUMPTION_CHANGED = "NeedOrConsumptionChanged";
        public const string GLOBAL_PLAYER_DATA_INITIALIZED = "GlobalPlayerDataInitialized";
        /// <summary>
        /// Its value is "GlobalPlayerDataChanged".
        /// </summary>
        public const string PLAYER_CHANGED = "GlobalPlayerDataChanged";
        /// <summary>
        /// PLAYER_INFO_RECEIVED is separate from PLAYER_CHANGED, whose value is
        /// "GlobalPlayerDataChanged", and separate from GLOBAL_PLAYER_DATA_INITIALIZED.
        /// </summary>
        public const string PLAYER_INFO_RECEIVED = "PlayerInfoReceived";
        public const string ISLAND_DATA_UPDATED = "IslandDataUpdated";
        public const string ESCAPE_PRESSED = "EscapePressed";
        public const string ECONOMIC_STATISTICS_INITIALIZED = "EconomicStatisticsInitialized";
        public const string ECONOMIC_STATISTICS_CHANGED = "EconomicStatisticsChanged";
        public const string ITEM_APPLIED = "ItemApplied";
        public const string BANK_CHANGED = "BankChanged";
        public const string STORAGE_INCREASER_CHANGED = "StorageIncreaserChanged";
        public const string CONSUMPTION_CHANGED = "ConsumptionChanged";
        /// <summary>
        /// HARBOUR_SLOT_CHANGED ("HarbourSlotChanged") and HARBOUR_SLOT_UPDATED
        /// ("HarbourSlotUpdated") near the end are two different names, so each needs its own
        /// listener.
        /// </summary>
        public const string HARBOUR_SLOT_CHANGED = "HarbourSlotChanged";
        public const string PIER_CHANGED = "PierChanged";
        public const string DISTRIBUTION_HOUSE_CHANGED = "DistributionHouseChanged";
        public const string BUILDING_CHANGED = "BuildingChanged";

        public const string AVATAR_CREATION_COMPLETE = "AvatarCreationComplete";
        /// <summary>
        /// The value is the shorter "ViewAvatar". Like every other value, it is compared as
        /// written, not derived from the constant name.
        /// </summary>
        public const string VIEW_AVATAR_CUSTOMIZATION = "ViewAvatar";

        public const string AVATAR_PART_LIST_CHANGED = "AvatarPartListChanged";

        public const string ESTABLISH_CHAT_CONNECTION = "EstablishChatConnection";
        public const string START_WHISPER = "StartWhisper";
        
        public const string BUILDING_SELECTED = "BuildingSelected";
        public const string BUILDING_UNSELECTED = "BuildingUnselected";
        /// <summary>
        /// BUILDING_MULTI_SELECTED_VIEW_PANEL is separate from the three BUILDING_MULTI_SELECTION
        /// names in the region further down. None of them share a value.
        /// </summary>
        public const string BUILDING_MULTI_SELECTED_VIEW_PANEL = "BuildingMultiSelectedViewPanel";

        /// <summary>
        /// Placing and placed are separate names for buildings, items and streets.
        /// PLACED_TEMPORARY_BUILDING is a further distinct value, not a variant of PLACED_BUILDING.
        /// </summary>
        public const string PLACING_BUILDING = "PlacingBuilding";
        public const string PLACED_BUILDING = "PlacedBuilding";
        public const string PLACING_ITEM = "PlacingItem";
        public const string PLACED_ITEM = "PlacedItem";
        public const string PLACED_TEMPORARY_BUILDING = "PlacedTemporaryBuilding";
        
        public const string ERASED_BUILDING = "ErasedBuilding";
        public const string ERASED_STREET = "ErasedStreet";

        public const string CURSOR_RESET = "CursorReset";
        public const string CURSOR_HIGHLIGHT = "CursorHighlight";
        public const string CURSOR_DISABLE = "CursorDisable";
        /// <summary>
        /// Its value is "CursorNormal". Senders and listeners reference the constant, so the
        /// constant can be used under the name it has.
        /// </summary>
        public const string CURSOR_NORNAL = "CursorNormal";

        public const string PLACING_STREET = "PlacingStreet";
        public const string PLACED_STREET = "PlacedStreet";

        public const string SHIP_SELECTED = "ShipSelected";
        public const string SHIP_FOR_CLAIM_SELECTED = "ShipForClaimSelected";
        public const string SHOW_SHIP_ROUTES = "ShowShipRoutes";
        public const string SHOW_SHIP_PENDING_ISLANDS = "ShowShipPendingIslands";
        
        /// <summary>
        /// The value "ShowEconomyPanel" drops the word Bar. It is also distinct from the debug flag
        /// SHOW_ECONOMY_VIEW ("ShowEconomyView").
        /// </summary>
        public const string SHOW_ECONOMY_BAR_PANEL = "ShowEconomyPanel";
        public const string HIDE_CONSTRUCTION_MENU = "HideConstructionMenu";

        public const string IMAGE_LOADED = "ImageLoaded";

        public const string VIEW_MAIL = "ViewMail";
        public const string VIEW_SHOP = "ViewShop";

        public const string VIEW_QUESTBOOK = "ViewQuestbook";
        public const string VIEW_QUEST_OPENER = "ViewQuestOpener";
        public const string VIEW_QUEST_OPENER_ON_CLICK = "ViewQuestOpenerOnClick";
        public const string VIEW_ISLAND_OVERVIEW = "ViewIslandOverview";
        public const string VIEW_ISLAND_LOADING_BAR = "ViewIslandLoadingBar";

        /// <summary>
        /// The value is "ViewTransportWizard", without Route. It is not tied to the
        /// ItemProducerRoutePlanner prepare binding, which uses a derived name.
        /// </summary>
        public const string VIEW_TRANSPORT_ROUTE_WIZARD = "ViewTransportWizard";

        /// <summary>
        /// Each trade panel has its own view name, including the separate pro variants for buying
        /// and selling, so opening one panel does not notify listeners of another.
        /// </summary>
        public const string VIEW_TRADE_BUY_PANEL = "ViewTradeBuyPanel";
        public const string VIEW_TRADE_SELL_PANEL = "ViewTradeSellPanel";
        public const string VIEW_TRADE_JOURNAL_PANEL = "ViewTradeJournalPanel";
        public const string VIEW_TRADE_BUY_PRO_PANEL = "ViewTradeBuyProPanel";
        public const string VIEW_TRADE_SELL_PRO_PANEL = "ViewTradeSellProPanel";

        public const string VIEW_GUILD_LIST = "ViewGuildList";
        public const string VIEW_ADVISOR_POPUP = "ViewAdvisorPopup";
        public const string VIEW_GUILD_PREMIUM_TAG_POPUP = "ViewGuildPremiumTagPopup";

        public const string HIDE_FULLSCREEN_PANEL = "HideFullscreenPanel";

        public const string VIEW_PANEL = "ViewPanel";

        public const string VIEW_OPTIONS = "ViewOptions";
        public const string HIDE_OPTIONS = "HideOptions";

        public const string VIEW_SHIP_CONSTRUCTION = "ViewShipConstruction";
        public const string SHIP_CONSTRUCTION_STATE_CHANGED = "ShipConstructionStateChanged";

        public const string BUILD_SHIP = "BuildShip";
        public const string BUILD_SHIP_INSTANTLY = "BuildShipInstantly";

        #region Monuments
        /// <summary>
        /// The monument names are grouped in their own region, but they share the same single
        /// string namespace as every other constant here.
        /// </summary>
        public const string VIEW_MONUMENT_CONSTRUCTION = "ViewMonumentConstruction";
        public const string VIEW_MONUMENT_MODIFICATION = "ViewMonumentModification";
        public const string VIEW_MONUMENT_TECH_TREE = "ViewMonumentTechTree";
        public const string VIEW_MONUMENT_TECH_TREE_INFO_LEAF = "ViewMonumentTechTreeInfoLeaf";
        public const string VIEW_MONUMENT_UNLOCK_HELPER_POPUP = "ViewMonumentUnlockHelper";
        public const string VIEW_MONUMENT_HELPER_REQUEST_POPUP = "ViewMonumentHelperRequest";
        public const string ADD_MONUMENT_HELPER_REQUEST = "AddMonumentHelperRequest";
        public const string REMOVE_MONUMENT_HELPER_REQUEST = "RemoveMonumentHelperRequest";
        /// <summary>
        /// The value has a lower-case "add" inside it ("ViewMonumentaddGood"). Because matching is
        /// case-sensitive, any retyped form must keep that exact casing.
        /// </summary>
        public const string VIEW_MONUMENT_ADD_GOOD_POPUP = "ViewMonumentaddGood";
        public const string VIEW_MONUMENT_GOOD_PURCHASE_POPUP = "ViewMonumentGoodPurchasePopup";
        public const string VIEW_MONUMENT_INVENTORY_POPUP = "ViewMonumentInventoryPopup";
        /// <summary>
        /// The construction, buildup and constructor slot notifications are three separate strings,
        /// so a listener following every slot change must register all three.
        /// </summary>
        public const string MONUMENT_CONSTRUCTION_SLOT_CHANGED = "MonumentConstructionSlotChanged";
        /// <summary>
        /// The value contains a space; senders and listeners must use this constant, not a retyped
        /// string.
        /// </summary>
        public const string MONUMENT_BUILDUP_SLOT_CHANGED = "MonumentBuildup SlotChanged";
        public const string MONUMENT_CONSTRUCTOR_SLOT_CHANGED = "MonumentConstructorSlotChanged";
        public const string MONUMENT_CHANGED = "MonumentChanged";
        #endregion
        #region Exploration
        public const string VIEW_EXPLORATION_POPUP = "ViewExplorationPopup";
        public const string EXPLORATION_SPOT_UPDATE_GUI = "ExplorationSpotUpdateGui";
        /// <summary>
        /// EXPLORATION_SPOT_START_TIMER and SECTOR_START_TIMER ("sectorStartTimer") are unrelated
        /// names with different casing, so the two timers are never confused by listeners.
        /// </summary>
        public const string EXPLORATION_SPOT_START_TIMER = "ExplorationSpotStartTimer";
        #endregion

        public const string FRIEND_ACHIEVEMENTS_RECEIVED = "FriendAchievementsReceived";
        
        public const string ISLAND_ACCESS_RIGHTS_CHANGED = "IslandAccessRightsChanged";
        /// <summary>
        /// The value "IslandSwitched" differs from the constant's name; match on the constant.
        /// </summary>
        public const string INIT_ISLAND_COMPLETE = "IslandSwitched";

        /// <summary>
        /// SWITCH_ISLAND ("SwitchIsland") is a different string from INIT_ISLAND_COMPLETE and
        /// ISLAND_SWITCHED ("IslandSwitched"), so asking for a switch and reporting its completion
        /// reach different listeners.
        /// </summary>
        public const string SWITCH_ISLAND = "SwitchIsland";
        public const string ISLAND_LIST_CHANGED = "IslandListChanged";
        public const string ADVENTURE_LIST_CHANGED = "AdventureListChanged";
        public const string ISLAND_CHANGED = "IslandChanged";
        public const string PENDING_LIST_CHANGED = "PendingListChanged";
        public const string PENDING_ISLAND_CHANGED = "PendingIslandChanged";

        public const string QUEST_CHANGED = "QuestChanged";
        public const string QUEST_REMOVED = "QuestRemoved";
        public const string QUEST_LIST_CHANGED = "QuestListChanged";
        /// <summary>
        /// QUEST_LIST_SERVER_UPDATE_CHANGED is distinct from QUEST_LIST_CHANGED, so a listener that
        /// needs both local and server list updates must register both.
        /// </summary>
        public const string QUEST_LIST_SERVER_UPDATE_CHANGED = "QuestListServerUpdateChanged";
        public const string QUEST_WON = "QuestWon";
        public const string QUEST_FAILED = "QuestFailed";
        /// <summary>
        /// Shares the value "QuestNew" with QUEST_NEW, so the two constants cannot be told apart.
        /// </summary>
        public const string QUEST_ADDED = "QuestNew";
        public const string TRIGGER_CHANGED = "TriggerChanged";
        public const string ROUTE_LIST_CHANGED = "RouteListChanged";
        public const string QUEST_SELECTED = "QuestSelected";
        public const string QUEST_DESELECTED = "QuestDeselected";

        public const string ACHIEVEMENT_GAINED = "AchievementGained";
        public const string ACHIEVEMENT_FLYOUTS = "AchievementFlyouts";
        public const string ACHIEVEMENT_LIST_CHANGED = "AchievementListChanged";
        public const string ACHIEVEMENT_SELECTED = "AchievementSelected";

        public const string SHIP_CHANGED = "ShipChanged";
        public const string CHAPTER_UP = "ChapterUp";
        public const string SHOW_EVENT = "ShowEvent";

        /// <summary>
        /// The value is "IslandContainerUpdated", without Goods, so a search by the constant's
        /// wording will not find senders that retype the string.
        /// </summary>
        public const string ISLAND_GOODS_CONTAINER_UPDATED = "IslandContainerUpdated";

        public const string COMMUNICATION_PANEL_RESIZED = "CommunicationPanelResized";

        public const string SHOW_CHAPTER_ON_SCREEN_TEXT = "ShowChapterOnScreenText";
        public const string CANCEL_ACTION = "CancelAction";

        /// <summary>
        /// The value does not follow the constant's name either; always use the constant.
        /// </summary>
        public const string INIT_ISLAND_BEGIN = "AnnoGetZone";
        /// <summary>
        /// ADD_UI_NOTIFICATION and REMOVE_UI_NOTIFICATION are CamelCase values. They are not the
        /// names used by sendUiNotification, which sends under a view's string or
        /// "UiViewStateMediator".
        /// </summary>
        public const string ADD_UI_NOTIFICATION = "AddUiNotification";
        public const string REMOVE_UI_NOTIFICATION = "RemoveUiNotification";

        /// <summary>
        /// The sector values start in lower case for some constants ("sectorInitProxy",
        /// "sectorUpdateGui") and upper case for others ("SectorAdded"). Each must be matched
        /// exactly as written.
        /// </summary>
        public const string SECTOR_INIT_PROXY = "sectorInitProxy";
        public const string SECTOR_ADDED = "SectorAdded";
        public const string SECTOR_REMOVED = "SectorRemoved";
        public const string SECTOR_SELECTED = "SectorSelected";
        /// <summary>
        /// Its value is "SectorStatusChanged", so it also matches any sender using that string.
        /// </summary>
        public const string SECTOR_HIDE_GUI = "SectorStatusChanged";
        public const string SECTOR_UPDATE_GUI = "sectorUpdateGui";
        public const string SECTOR_START_TIMER = "sectorStartTimer";
        public const string LEADERBOARD_RECEIVED = "leaderboardReceived";
        public const string LEADERBOARD_POSITION_RECEIVED = "leaderboardPositionReceived";
        
        public const string ACHIEVEMENT_CHANGED = "AchievementChanged";
        public const string ACHIEVEMENT_REMOVED = "AchievementRemoved";

        /// <summary>Ingame debug option notifications</summary>
        public const string SHOW_FPS = "ShowFPS";
        /// <summary>
        /// The debug SHOW_ names are plain strings with no body defined here. Any on/off value they
        /// carry is up to the sender.
        /// </summary>
        public const string SHOW_ISO_GRID = "ShowIsoGrid";
        public const string SHOW_ECONOMY_VIEW = "ShowEconomyView";
        public const string SHOW_BUILDING_DEBUG_GRID = "ShowBuildingDebugGrid";
        public const string SHOW_CURSOR_DEBUG_INFO = "ShowCursorDebugInfo";
        public const string SHOW_BACKGROUND_GRID = "ShowBackgroundGrid";
        public const string SHOW_SEGMENT_GRID = "ShowSegmentGrid";
        public const string SHOW_BLOCKING_GRID = "ShowBlockingGrid";
        public const string SHOW_SECTOR_GRID = "ShowSectorGrid";
        public const string SHOW_DEPOSITS = "ShowDeposits";
        public const string SHOW_INFLUENCE = "ShowInfluence";
        public const string SHOW_INFLUENCED_BY = "ShowInfluencedBy";
        public const string SHOW_FIELDTYPE_GRID = "ShowFieldTypeGrid";
        public const string SHOW_FOG_VALUES = "ShowFogValues";
        /// <summary>
        /// Its value is "ShowCostMatrix", without Pathfinder.
        /// </summary>
        public const string SHOW_PATHFINDER_COSTMATRIX = "ShowCostMatrix";
        public const string SHOW_LOGISTIC_INFO = "ShowLogisticInfo";

        /// <summary>
        /// The DISABLE_ debug names are separate from the features they name. DISABLE_ADVISOR and
        /// DISABLE_DYNAMIC_ADVISOR, for example, are two different strings.
        /// </summary>
        public const string DISABLE_INTERMEDIATE_LEVEL = "DisableIntermediateLevel";
        public const string DISABLE_GAMELOGIC = "DisableGameLogic";
        public const string DISABLE_ADVISOR = "DisableAdvisor";
        public const string DISABLE_FERTILITY = "DisableFertility";
        public const string DISABLE_BUILDING_COSTS = "DisableBuildingCosts";
        public const string DISABLE_EXPANDING_INTERFACES = "DisableExpandingInterfaces";
        public const string DISABLE_DYNAMIC_ADVISOR = "DisableDynamicAdvisor";
        public const string DISABLE_ASCENSION_LOGIC = "DisableAscensionLogic";

        public const string SUPRESS_QUEST_WINDOWS = "SupressQuestWindows";

        public const string IGNORE_LOCA_MANAGER = "IgnoreLocaManager";

        //--- Ingame debug cheat notifications.
        public const string TOGGLE_CHEATS = "ToggleCheats";

        /// <summary>
        /// ADD_GOODS, TRASH_GOODS, FORCE_GOODS and ADD_SINGLE_GOOD are four separate cheat names.
        /// Adding many goods and adding one good do not share a listener entry.
        /// </summary>
        public const string ADD_GOODS = "AddGoods";
        public const string TRASH_GOODS = "TrashGoods";
        public const string FORCE_GOODS = "ForceGoods";
        public const string ADD_SINGLE_GOOD = "AddSingleGood";

        public const string GIVE_COINS = "GiveCoins";
        public const string GIVE_RUBIES = "GiveRubies";
        public const string GIVE_GENERIC_CURRENCY = "GiveGenericCurrency";
        public const string GIVE_EXP = "GiveExp";

        public const string PERSIST_AND_RELOAD_ZONE = "PersistAndReloadZone";

        /// <summary>
        /// ACTIVATE_MOVE_BUILDING_CHOOSE_MODE has the value "ActivateMoveMode", while the
        /// in-progress mode uses "ActivateMoveInProgressMode". The two move modes are separate
        /// notifications.
        /// </summary>
        public const string ACTIVATE_ERASE_MODE = "ActivateEraseMode";
        public const string ACTIVATE_MOVE_BUILDING_CHOOSE_MODE = "ActivateMoveMode";
        public const string ACTIVATE_MOVE_BUILDING_IN_PROGRESS_MODE = "ActivateMoveInProgressMode";

        public const string SKIP_TIME = "SkipTime";
        public const string CHEAT_APPLIED = "CheatApplied";

        public const string CREATE_SHIP = "CreateShip";

        public const string HIDE_INGAME_TOOLTIP = "HideIngameTooltip";

        public const string UPDATE_LOGIN_QUEUE = "UpdateLoginQueue";

        public const string GUI_INSPECTOR_UPDATE_POSITION = "GuiInspectorUpdatePosition";
        public const string GUI_INSPECTOR_ACTIVATE = "GuiInspectorActivate";
        /// <summary>
        /// The value is "GuiInspectorSpacePressed", which does not follow the constant's name.
        /// </summary>
        public const string GUI_INSPECTOR_GUI_ELEMENT_RMB_CLICKED = "GuiInspectorSpacePressed";
        public const string GUI_INSPECTOR_GUI_ELEMENT_WHEEL = "GuiInspectorWheel";

        public const string GET_GOOD_INFOS = "GetGoodInfos";

        public const string CREATE_ITEM_FROM_XML = "CreateItemFromXml";

        /// <summary>
        /// The four layout names share only their "Layout" suffix. Getting, using, cloning and
        /// zoning a layout each have their own name.
        /// </summary>
        public const string GET_LAYOUT = "GetLayout";
        public const string USE_LAYOUT = "UseLayout";
        public const string CLONE_LAYOUT = "CloneLayout";
        public const string ZONE_LAYOUT = "ZoneLayout";

        public const string CHEAT_NUKE_ISLAND = "CheatNukeIsland";
        public const string CHEAT_UPGRADE_ALL = "CheatUpgradeAll";

        public const string CHEAT_LOGINREWARD_RESET = "CheatLoginRewardReset";
        public const string CHEAT_LOGINREWARD_SET_DAYNUMBER = "CheatLoginRewardSetDayNumber";
        public const string CHEAT_LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN = "CheatLoginRewardSetDaysSinceLastLogin";

        /// <summary>
        /// The shop values use lower-case first letters, unlike most CamelCase names in this class.
        /// </summary>
        public const string SHOP_CATEGORY_SELECTED = "shopCategorySelected";
        public const string SHOP_CONTENT_LOADED = "shopContentLoaded";
        public const string SHOP_ITEM_SELECTED = "shopItemSelected";
        /// <summary>
        /// Its value is "shopBannerClicker".
        /// </summary>
        public const string BANNER_CLICKED = "shopBannerClicker";
        public const string ITEM_PURCHASED = "itemPurchased";
        public const string OPENED_SHOP = "openedShop";

        /// <summary>
        /// Adding to the outbox, adding to the inbox and removing mail are three names. They differ
        /// from MESSAGE_INBOX_CHANGED and MESSAGE_OUTBOX_CHANGED in the upper-case block.
        /// </summary>
        public const string MAIL_ADD_TO_OUTBOX = "mailAddToOutbox";
        public const string MAIL_ADD_TO_INBOX = "mailAddToInbox";
        public const string MAIL_REMOVED = "mailRemoved";

        public const string FRIEND_ADD_OR_UPDATE = "friendAddOrUpdate";
        public const string FRIEND_REMOVE = "friendRemove";

        public const string TOGGLE_FULLSCREEN = "toggleFullScreen";

        public const string CONTEXT_MENU_SHOW = "contextMenuShow";
        public const string CONTEXT_MENU_HIDE = "contextMenuHide";

        /// <summary>
        /// Each advisor action has its own name, and REMOVE_ALL_ADVISORS is separate from
        /// REMOVE_ADVISOR. A listener that handles removal must list both to see every kind of
        /// removal.
        /// </summary>
        public const string SHOW_NEXT_ADVISOR = "ShowNextAdvisor";
        public const string SHOW_PREVIOUS_ADVISOR = "ShowPreviousAdvisor";
        public const string ADD_ADVISOR = "AddAdvisor";
        public const string UPDATE_ADVISOR = "UpdateAdvisor";
        public const string CLOSE_ADVISOR = "CloseAdvisor";
        public const string REMOVE_ADVISOR = "RemoveAdvisor";
        public const string REMOVE_ALL_ADVISORS = "RemoveAllAdvisors";
        public const string SET_ADVISOR_POSITION = "SetAdvisorPosition";

        public const string GUILD_LIST_RECEIVED = "GuildListReceived";
        public const string GUILD_MEMBER_LIST_UPDATED = "GuildMemberListUpdated";
        public const string PLAYER_WAS_KICKED_OUT_OF_GUILD = "PlayerWasKickedOutOfGuild";
        public const string PLAYER_JOINED_GUILD = "PlayerJoinedGuild";
        public const string PLAYER_GUILDHOUSE_CHANGED = "PlayerGuildHouseChanged";
        public const string GUILD_CHAR_WHITE_LIST_CHANGED = "GuildCharWhiteListChanged";

        /// <summary>
        /// REQUEST_GUILD_LIST and GUILD_LIST_RECEIVED are separate names for asking for the list
        /// and receiving it.
        /// </summary>
        public const string REQUEST_GUILD_LIST = "RequestGuildList";

        public const string VIEW_DAILY_LOGIN_REWARD = "ViewDailyLoginReward";
        public const string DAILY_LOGIN_REWARD_CHANGED = "DailyLoginRewardChanged";

        public const string OPTIONS_TEMP_CHANGE = "OptionsTempChange";
        public const string OPTIONS_LOADED = "OptionsLoaded";

        public const string MYSTERY_BOX_OPENED = "MysteryBoxOpened";
        public const string MYSTERY_BOX_REWARD_COLLECTED = "MysteryBoxRewardCollected";
        public const string MYSTERY_BOX_COLLECTED = "MysteryBoxCollected";
        /// <summary>
        /// GENERIC_CURRENCY_CHANGED is separate from the cheat GIVE_GENERIC_CURRENCY, so the
        /// cheat's own name does not reach listeners of currency changes.
        /// </summary>
        public const string GENERIC_CURRENCY_CHANGED = "GenericCurrencyChanged";

        public const string SHOW_ADVISOR_WITH_ADVISOR_DEFINITION_ID = "showAdvisorWithAdvisorDefinitionID";

        public const string SHOW_ON_SCREEN_MESSAGE = "showOnScreenMessage";

        #region BUILDING - MULTI SELECTION
        /// <summary>
        /// The value ends in "Changed", though the constant says initialize.
        /// </summary>
        public const string BUILDING_MULTI_SELECTION_INITIALIZE = "BuildingMultiSelectionChanged";
        /// <summary>
        /// The refresh and reset values are "BuildingMultiSelectionRefresh" and
        /// "BuildingMultiSelectionReset". They are distinct from the initialize constant's value
        /// "BuildingMultiSelectionChanged".
        /// </summary>
        public const string BUILDING_MULTI_SELECTION_REFRESH_STATE = "BuildingMultiSelectionRefresh";
        public const string BUILDING_MULTI_SELECTION_RESET = "BuildingMultiSelectionReset";
        #endregion BUILDING - MULTI SELECTION

        public const string GOODS_CHANGED = "GoodsChanged";
        public const string HARBOUR_SLOT_UPDATED = "HarbourSlotUpdated";

        // Names several mediators listen under; each shares its value with the constant or the
        // literal its senders use.
        public const string ANNO_GET_ZONE = "AnnoGetZone";
        /// <summary>
        /// This equals INIT_ISLAND_COMPLETE's value "IslandSwitched", and it differs from
        /// SWITCH_ISLAND.
        /// </summary>
        public const string ISLAND_SWITCHED = "IslandSwitched";
        /// <summary>
        /// This value matches the literal "ISLAND_LOADED" registered in initializeController, so
        /// sending this constant runs IslandLoadedCommand.
        /// </summary>
        public const string ISLAND_LOADED = "ISLAND_LOADED";
        /// <summary>
        /// This equals SECTOR_HIDE_GUI's value, so both constants name one notification.
        /// </summary>
        public const string SECTOR_STATUS_CHANGED = "SectorStatusChanged";
        /// <summary>
        /// This equals INVENTORY_CHANGED's value "RefreshInventory".
        /// </summary>
        public const string REFRESH_INVENTORY = "RefreshInventory";
        public const string SHIP_HILIGHT = "SHIP_HILIGHT";
        public const string SHIP_UNHILIGHT = "SHIP_UNHILIGHT";
        /// <summary>
        /// GAIN_RESOURCES_SHOP and GAIN_RESOURCES_INVENTORY are separate upper-case names. They are
        /// not the derived prepare name for the GainResourcesPanel view.
        /// </summary>
        public const string GAIN_RESOURCES_SHOP = "GAIN_RESOURCES_SHOP";
        public const string GAIN_RESOURCES_INVENTORY = "GAIN_RESOURCES_INVENTORY";
        public const string HIGHLIGHT_RESTART = "HIGHLIGHT_RESTART";

        #endregion

        #region CONSTANTS FOR USE IN CODE

        /// <summary>
        /// Looked up on every read, so it follows language changes; it needs LocaManager to be
        /// ready when it is read.
        /// </summary>
        public static string MSG_LOADING {
            get {
            // This reads key "Loading" from the "LAB" group and passes null as the third argument.
            // The string returned is whatever LocaManager gives back, with no fallback or caching
            // in this class.
            return LocaManager.getInstance().getText("LAB", "Loading", null);
            }
        }

        /// <summary>
        /// Looked up on every read, like MSG_LOADING.
        /// </summary>
        public static string MSG_CONTACTING_SERVER {
            get {
            // This uses the same "LAB" group with the key "messageContactingServer". A caller that
            // stores the returned string keeps that text, because only a fresh read of the
            // property asks LocaManager again.
            return LocaManager.getInstance().getText("LAB", "messageContactingServer", null);
            }
        }

        /// <summary>
        /// A panel identifier, not a notification name.
        /// </summary>
        public const string RUBYPIT_PANEL = "workyardrubypit";

        #endregion

        /// <summary>
        /// Registers this facade under NAME; every static helper below looks it up by that key, so
        /// the key must not change.
        /// </summary>
        public ApplicationFacade() : base(NAME) {}

        /// <summary>
        /// Looked up on every access instead of being cached, so it returns whatever facade is
        /// currently registered under NAME.
        /// </summary>
        public static IFacade instance { get { return Facade.getInstance(NAME); } }

        /// <summary>
        /// This is the method form of the instance property. It returns the same lookup result and
        /// holds no reference of its own.
        /// </summary>
        public static IFacade getInstance() {
            return ApplicationFacade.instance;
        }

        /// <summary>
        /// Must run before any other static helper here, because instance looks the facade up by
        /// NAME and the helpers call through it.
        /// </summary>
        public static void startup() {
            // The instance is not kept here; constructing the facade runs its model, controller
            // and view setup as part of construction.
            new ApplicationFacade();
        }
        /// <summary>
        /// The flag goes out as the body of INITIALIZE, which is handled by InitializeCommand.
        /// </summary>
        public static void initialize(bool useResourceSytem) {
            // The bool becomes the boxed notification body and the type stays null. instance is
            // read first and the send goes through it, so this needs the facade to exist.
            instance.sendNotification(INITIALIZE, useResourceSytem);
        }

        /// <summary>
        /// Forwards to the registered instance, so it only works after startup(); body and type
        /// default to null.
        /// </summary>
        public static void sendNotification(string notificationName, object body = null, string type = null) {
            // A call like sendNotification(SAVEGAME_READY) sends a notification whose body and
            // type are both null. Listeners for names sent this way must not depend on either
            // value.
            instance.sendNotification(notificationName, body, type);
        }

        /// <summary>
        /// This builds the notification without data and hands it to the single-argument overload,
        /// so the routing by type below applies to every UI notification created here.
        /// </summary>
        public static void sendUiNotification(UiView view, UiNotification.Type type) {
            sendUiNotification(UiNotification.create(view, type));
        }

        /// <summary>
        /// This works like the overload above, with data added to the created notification. Routing
        /// still depends only on the type and the view, never on the data.
        /// </summary>
        public static void sendUiNotification(UiView view, UiNotification.Type type, object data) {
            sendUiNotification(UiNotification.create(view, type, data));
        }

        /// <summary>
        /// The cast is unchecked at compile time: a wrong T throws when the proxy is found, and a
        /// missing proxy gives null for class types.
        /// </summary>
        public static T retrieveProxy<T>(string name) {
            // The name alone picks the proxy, and T takes no part in the lookup. Two proxies of
            // the same class are therefore told apart only by their registered names.
            return (T)instance.retrieveProxy(name);
        }

        /// <summary>
        /// REQUEST_SHOW, REQUEST_HIDE and FORCE_SHOW all go to one notification name, so a single
        /// mediator owns every show/hide decision and can order them. Every other type is sent
        /// under the view's own string name, so only listeners for that view receive it.
        /// </summary>
        public static void sendUiNotification(UiNotification notification) {
            // The switch reads only notification.type. A null notification throws here, before any
            // routing.
            switch (notification.type) {
            case UiNotification.Type.REQUEST_SHOW:
            case UiNotification.Type.REQUEST_HIDE:
            // These three labels share one body, so all of them take the same route. The view
            // stays inside the notification object sent as the body.
            case UiNotification.Type.FORCE_SHOW:
                // This name must match the name UiViewStateMediator registers interest in;
                // renaming either side silently drops every show and hide request.
                ApplicationFacade.sendNotification("UiViewStateMediator", notification);
                break;
            // Every UiNotification.Type member not listed above lands here, so a type that should
            // go to the central show and hide path must be added to the case list.
            default:
                // Relies on notification.view being set; a notification with no view fails here
                // for any type outside the three above.
                ApplicationFacade.sendNotification(notification.view.asString(), notification);
                break;
            }
        }

        /// <summary>
        /// SaveSystemProxy is registered during construction, so it exists before any command or
        /// mediator registered later can look it up.
        /// </summary>
        protected override void initializeModel() {
            // The base call creates the model first. If the two lines were swapped, registerProxy
            // would have no model to add the proxy to.
            base.initializeModel();
            // registerProxy calls the proxy's onRegister straight away, so SaveSystemProxy's setup
            // runs during facade construction, before initializeController and initializeView.
            registerProxy(new SaveSystemProxy());
        }

        /// <summary>
        /// Each notification name may hold one command. Registering a second command under the same
        /// name replaces the first.
        /// </summary>
        protected override void initializeController() {
            // The base call prepares the controller that every registerCommand below uses.
            // Registering a command also makes the controller observe that notification name, so
            // the command runs whenever the name is sent.
            base.initializeController();

            // This binding exists once construction finishes, so initialize(bool) can send
            // INITIALIZE as soon as startup() has returned.
            registerCommand(INITIALIZE, typeof(InitializeCommand));
            registerCommand(STARTUP, typeof(StartupCommand));

            // These three are sent by literal strings, with no constant in this class; a sender
            // must use exactly these spellings.
            registerCommand("TEARDOWN", typeof(RestartCommand));
            // PureMVC creates AddHudCommand and RestartCommand anew on every send, so neither
            // keeps state in its own fields between runs.
            registerCommand("ADD_HUD", typeof(AddHudCommand));
            // The literal "ISLAND_LOADED" equals the value of the ISLAND_LOADED constant near the
            // end of the notification region, so sending that constant also runs
            // IslandLoadedCommand.
            registerCommand("ISLAND_LOADED", typeof(IslandLoadedCommand));
            // These three prepare commands use hand-written constants, not names built by
            // getPrepareNotificationName.
            registerCommand(PREPARE_FERTILITIES_VIEW,      typeof(PrepareViewCommand<Mediators.FertilitiesMediator>));
            // Each closed generic PrepareViewCommand<T> is a separate command type. The same
            // command class serves many screens, told apart only by the mediator type argument.
            registerCommand(PREPARE_ISLANDMAP_VIEW,      typeof(PrepareViewCommand<Mediators.IslandMapMediator>));
            // HarbourmasterMediator is written without the Mediators alias, so it resolves through
            // the other using directives. The same holds for the few unaliased mediators in the
            // table below.
            registerCommand(PREPARE_DETAIL_HARBOURMASTER_VIEW,      typeof(PrepareViewCommand<HarbourmasterMediator>));

            // Each screen's prepare notification name comes from its UiView value, so the sender
            // and this table agree without a separate constant. Adding a screen needs a line here,
            // or its prepare request reaches no command.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AlertScreenInput),	    typeof(PrepareViewCommand<Mediators.AlertScreenInputMediator>));
            // Sending UiViewBehaviour.getPrepareNotificationName(UiView.Inventory) runs
            // PrepareViewCommand<Mediators.InventoryMediator>, because the Inventory line binds
            // that exact derived name. The sender must derive the name the same way for the
            // command to run.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AlertScreenOk),	    typeof(PrepareViewCommand<Mediators.AlertScreenOkMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AlertScreenOkCancel),	    typeof(PrepareViewCommand<Mediators.AlertScreenOkCancelMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AlertScreenQuestion),	    typeof(PrepareViewCommand<Mediators.AlertScreenQuestionMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AvatarCreator),	    typeof(PrepareViewCommand<Mediators.AvatarCreatorMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AvatarWidget),	    typeof(PrepareViewCommand<Mediators.AvatarMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ChapterScreen),	    typeof(PrepareViewCommand<Mediators.ChapterScreenMediator>));
            // The two GoHomeOptions views get separate commands, with OptionsButtonMediator for
            // the button and Mediators.OptionsScreenMediator for the screen. Preparing the button
            // never runs the screen's command.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GoHomeOptionsButton),	    typeof(PrepareViewCommand<OptionsButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GoHomeOptionsScreen),	    typeof(PrepareViewCommand<Mediators.OptionsScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LoadingScreenLogo),	    typeof(PrepareViewCommand<Mediators.LogoMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LoadingScreenProgress),	    typeof(PrepareViewCommand<Mediators.LoadingMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LoadingScreenLogin),	    typeof(PrepareViewCommand<Mediators.LoginScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LoadingScreenRegistration),	    typeof(PrepareViewCommand<Mediators.RegisterScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.Inventory),	    typeof(PrepareViewCommand<Mediators.InventoryMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.InfoBoardPanel),	    typeof(PrepareViewCommand<Mediators.InfoPopupMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ItemProducerProductionChain),	    typeof(PrepareViewCommand<Mediators.ProductionChainMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ChatWidget),	    typeof(PrepareViewCommand<Mediators.ChatWidgetMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ChatScreen),	    typeof(PrepareViewCommand<Mediators.ChatScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.BuildingList),	    typeof(PrepareViewCommand<Mediators.BuildingListMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PanelBuildingButton),	    typeof(PrepareViewCommand<BuildingButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.QuestPanelList),	    typeof(PrepareViewCommand<Mediators.QuestListMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.QuestPanelDetail),	    typeof(PrepareViewCommand<Mediators.QuestDetailMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.QuestScreen),	    typeof(PrepareViewCommand<Mediators.QuestScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ShopWidget),	    typeof(PrepareViewCommand<Mediators.ShopWidgetMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ShopScreen),	    typeof(PrepareViewCommand<Mediators.ShopScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.RubiesWidget),	    typeof(PrepareViewCommand<Mediators.RubyMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.FinancesBarHandle),	    typeof(PrepareViewCommand<Mediators.FinancesButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.FinancesScreen),	    typeof(PrepareViewCommand<Mediators.FinancesScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GoHomeButton),	    typeof(PrepareViewCommand<Mediators.GoHomeMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.Messaging),	    typeof(PrepareViewCommand<Mediators.MessagingMediator>));
            // IssuesPanel is bound to ExplorationMediator and IssuesDynamicAdvisor to
            // DynamicAdvisorMediator. View and mediator names need not match, so this table is
            // where to look up which mediator a view is paired with.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.IssuesPanel),	    typeof(PrepareViewCommand<Mediators.ExplorationMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.IssuesDynamicAdvisor),         typeof(PrepareViewCommand<Mediators.DynamicAdvisorMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.IslandInfoButton),      typeof(PrepareViewCommand<Mediators.IslandInfoButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.IslandInfoScreen),      typeof(PrepareViewCommand<Mediators.IslandInfoScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LevelUpScreen),      typeof(PrepareViewCommand<LevelUpScreenMediator>));
            // LevelGaugePlayer and LevelGaugeCity use PlayerLevelGaugeMediator and
            // CityLevelGaugeMediator. GaugeCity and LevelBarPanel further down use
            // CityLevelMediator and PlayerLevelMediator, making four separate bindings.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LevelGaugePlayer),      typeof(PrepareViewCommand<PlayerLevelGaugeMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LevelGaugeCity),      typeof(PrepareViewCommand<CityLevelGaugeMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ShipConstructionPanel),      typeof(PrepareViewCommand<Mediators.ShipBuilderMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.BuildmenuPanelIcon),      typeof(PrepareViewCommand<Mediators.ItemProducerScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GaugeResource),      typeof(PrepareViewCommand<Mediators.ResourceGaugesMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.NeedResourceList),      typeof(PrepareViewCommand<Mediators.ResourceListMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ResourceInfo),      typeof(PrepareViewCommand<Mediators.HaveButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ToggleTrading),      typeof(PrepareViewCommand<Mediators.TravelButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.IslandScreen),      typeof(PrepareViewCommand<Mediators.IslandScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.NotificationIcon),      typeof(PrepareViewCommand<Mediators.NotificationButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.NotificationList),      typeof(PrepareViewCommand<Mediators.NotificationListMediator>));
            // PanelAddFriend and PanelAddFriendButton get different mediators, AddFriendMediator
            // and Mediators.AddFriendButtonMediator, each under its own derived name.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PanelAddFriend),      typeof(PrepareViewCommand<AddFriendMediator>));
            // CurrencyScreen is bound to CreditScreenMediator, another case where view and
            // mediator names differ.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.CurrencyScreen),      typeof(PrepareViewCommand<CreditScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ZoomFog),      typeof(PrepareViewCommand<Mediators.ZoomFogMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GaugeDetail),      typeof(PrepareViewCommand<Mediators.DetailMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PlayerTradeScreen),      typeof(PrepareViewCommand<Mediators.PlayerTradingScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GainResourcesPanel),	    typeof(PrepareViewCommand<Mediators.GainResourcesMediator>));
            // BuildingHandle, DragHandle and RoadHandle each get their own command, so each
            // handle's command runs only when that handle's own prepare name is sent.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.BuildingHandle),      typeof(PrepareViewCommand<Mediators.BuildingHandleMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.DragHandle),      typeof(PrepareViewCommand<Mediators.DragHandleMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.RoadHandle),      typeof(PrepareViewCommand<Mediators.RoadHandleMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.IslandCycle),      typeof(PrepareViewCommand<Mediators.IslandCycleMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PanelAddFriendButton),      typeof(PrepareViewCommand<Mediators.AddFriendButtonMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.GaugeCity),      typeof(PrepareViewCommand<Mediators.CityLevelMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.LevelBarPanel),      typeof(PrepareViewCommand<Mediators.PlayerLevelMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AvatarCreatorAlert),      typeof(PrepareViewCommand<AvatarCreatorAlertMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.FirstContactScreen),      typeof(PrepareViewCommand<FirstContactMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ChatWhisperNotificationItem),      typeof(PrepareViewCommand<Mediators.WhisperNotificationListMediator>));
            // SaveSystemDecideMediator, bound to the SaveSystem view here, is a different type
            // from the SaveSystemMediator created in initializeView. Here it appears only as a
            // type argument.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.SaveSystem),      typeof(PrepareViewCommand<Mediators.SaveSystemDecideMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PanelServerSelectionScreen),      typeof(PrepareViewCommand<Mediators.ServerSelectionScreenMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PanelServerItemPopup),      typeof(PrepareViewCommand<Mediators.ServerItemPopupMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.ItemProducerRoutePlanner),      typeof(PrepareViewCommand<Mediators.RouteWizardMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.FeedbackScreen),      typeof(PrepareViewCommand<Mediators.FeedbackMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.PurchasePopup),	    typeof(PrepareViewCommand<Mediators.PurchasePopupMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.BlockDialog),	    typeof(PrepareViewCommand<BlockDialogMediator>));
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.AccountChangePasswordScreen),	    typeof(PrepareViewCommand<Mediators.ChangePasswordMediator>));
            // A new screen's line can go anywhere in this table. Bindings do not depend on each
            // other unless two views derive the same name.
            registerCommand(UiViewBehaviour.getPrepareNotificationName(UiView.EventScreen),	    typeof(PrepareViewCommand<Mediators.EventScreenMediator>));
        }

        /// <summary>
        /// Mediators are created in this order during construction. Any mediator that depends on
        /// another in its registration setup must stay after it.
        /// </summary>
        protected override void initializeView() {
            // The base call prepares the view that registerMediator uses. By this point the model
            // and controller are complete, so mediators can retrieve the save proxy and send
            // notifications that reach commands.
            base.initializeView();
            // registerMediator hooks up each mediator's interests and calls its onRegister at
            // once. A notification sent during one mediator's onRegister reaches only the
            // mediators already registered, that mediator included.
            registerMediator(new Mediators.AuthTokenValidationMediator());
            // Receives every show and hide request routed by sendUiNotification; without it no
            // screen opens or closes through that path.
            registerMediator(new Mediators.UiViewStateMediator());
            // PlacedBuildingMediator through GameMediator are registered before the quest,
            // messaging and purchase mediators. Moving any line changes which mediators are
            // already in place when its onRegister runs.
            registerMediator(new Mediators.PlacedBuildingMediator());
            registerMediator(new Mediators.DynamicAdvisorBlockingMediator());
            registerMediator(new MiscGameplayMediator());
            registerMediator(new Mediators.IslandRenderMediator());
            registerMediator(new GameMediator());
            registerMediator(new Mediators.GuiQuestMediator());
            registerMediator(new Mediators.DarkenedAreaGridMediator());
            registerMediator(new Mediators.LocalPushNotificationMediator());
            registerMediator(new Mediators.MessageMediator());
            registerMediator(new Mediators.ChatMediator());
            // The purchase, rating, marketing and tracking mediators are created on every
            // construction, whatever authentication method is configured.
            registerMediator(new Mediators.InAppPurchaseMediator());
            registerMediator(new Mediators.RateThisMediator());
            registerMediator(new Mediators.MarketingMediator());
            registerMediator(new Mediators.TrackingMediator());
            registerMediator(new Mediators.UiButtonStateMediator());
            registerMediator(new Mediators.AudioMediator());
            registerMediator(new Mediators.ExpandingInterfaceMediator());
            registerMediator(new Mediators.FacebookMediator());
            registerMediator(new Mediators.BuildMenuMediator());
            registerMediator(new Mediators.AchievementMediator());
            registerMediator(new Mediators.PendingItemProductionMediator());
            registerMediator(new Mediators.GuiHighlightMediator());
            registerMediator(new Mediators.UnselectBuildingMediator());
            registerMediator(new HighscoreMediator());
            // SaveSystemMediator comes after SaveSystemProxy was added in initializeModel, so it
            // can find that proxy during its onRegister.
            registerMediator(new SaveSystemMediator());
            // CheatMediator is registered here without any condition, unlike the account mediators
            // chosen below.
            registerMediator(new Mediators.CheatMediator());
            registerMediator(new Mediators.NotificationMessageMediator());
            registerMediator(new Mediators.FriendListMediator());
            registerMediator(new EventWindowMediator());

            // Done last, after the shared mediators, so the account mediator can use them.
            tryRegisterAccountMediator();
        }

        /// <summary>
        /// Picks the login handler from the configured auth method. Any other value registers no
        /// account mediator and gives no error, so login is simply not handled.
        /// </summary>
        private void tryRegisterAccountMediator()
        {
            // Definitions.instance is read during facade construction, so it must be ready before
            // startup() is called. The method is read only once, so changing it afterwards
            // registers no other mediator.
            switch (Definitions.instance.annoAuthMethod)
            {
            case AuthenticationMethod.USE_ACCOUNT:
                // USE_ACCOUNT registers this single mediator and no maintenance mediator.
                registerMediator(new Mediators.MeltalorPhpAccountMediator());
                break;
            // This method needs two mediators: one for the account and one for maintenance.
            case AuthenticationMethod.USE_MOBILE_AUTH:
                // The account mediator is registered before the maintenance one, so the
                // maintenance mediator's onRegister runs with the account mediator already in
                // place.
                registerMediator(new Mediators.MobileAuthAccountMediator());
                registerMediator(new Mediators.MobileAuthMaintenanceMeditor());
                break;
            }
        }
    }
}
