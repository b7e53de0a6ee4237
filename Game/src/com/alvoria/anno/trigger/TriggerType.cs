/*
 * Defines a closed set of trigger kinds as shared instances of one class. Each instance carries
 * four values: a name, an ordinal, a numeric code called hashValue, and a data-file key called
 * XMLName. Four static lookups, byOrdinal, byName, byHashValue and byXMLName, each test the
 * constants one by one in declaration order. Each returns the first match, or throws
 * ArgumentException when nothing matches. makeEnumValues fills a shared Vector indexed by ordinal,
 * and values() hands that Vector out. Equality goes by ordinal, duplicate returns the same
 * instance, and the IExternalizable read and write bodies are empty.
 */
using System;
using flash;
using String = System.String;
using FluorineFx.AMF3;
namespace com.alvoria.anno.trigger{
/**
     *  TriggerType 
     * 
     *  Enum-like class for AMF3 serialization.
     */
    public class TriggerType : flash.Object,IExternalizable,Duplicable,VODynamicType,IEquatable<TriggerType>
    {
        /// <summary>
        /// Each constant passes name, ordinal, hashValue and XMLName in that order. Ordinal equals
        /// the constant's position in this list. hashValue is the numeric code looked up by
        /// byHashValue. XMLName is the data-file key looked up by byXMLName.
        /// </summary>
        public static readonly TriggerType UNSET = new TriggerType("UNSET",0,0,"Unset");
        /// <summary>
        /// The first eleven constants, UNSET through USER_SECTOR_CLICKED, use the same number for
        /// ordinal and hashValue. So byOrdinal(3) and byHashValue(3) both return USER_KEY. For any
        /// constant declared after them, the two numbers differ, and a caller must know which kind
        /// it holds.
        /// </summary>
        public static readonly TriggerType USER_ZOOM = new TriggerType("USER_ZOOM",1,1,"user_zoom");
        /// <summary>
        /// In this group the XMLName is the constant name in lower case, for example USER_SCROLL
        /// and "user_scroll". UNSET is the exception: its key is "Unset" with a capital letter, and
        /// byXMLName compares case-sensitively.
        /// </summary>
        public static readonly TriggerType USER_SCROLL = new TriggerType("USER_SCROLL",2,2,"user_scroll");
        public static readonly TriggerType USER_KEY = new TriggerType("USER_KEY",3,3,"user_key");
        /// <summary>
        /// Ordinals run consecutively in declaration order. Inserting a constant in the middle
        /// would need every later ordinal renumbered. makeEnumValues places each constant by a
        /// hard-coded index, and any ordinal stored elsewhere would then point at a different
        /// constant.
        /// </summary>
        public static readonly TriggerType USER_BUILDING = new TriggerType("USER_BUILDING",4,4,"user_building");
        public static readonly TriggerType USER_BUTTON = new TriggerType("USER_BUTTON",5,5,"user_button");
        public static readonly TriggerType USER_ONLINE = new TriggerType("USER_ONLINE",6,6,"user_online");
        /// <summary>
        /// USER_WALLY_INACTIVE and USER_WALLY_ACTIVE are separate constants with ordinals 7 and 8.
        /// Equals tells them apart only through those ordinals. Their XMLNames differ only in the
        /// "in" prefix, and the whole-string comparison in byXMLName keeps them apart.
        /// </summary>
        public static readonly TriggerType USER_WALLY_INACTIVE = new TriggerType("USER_WALLY_INACTIVE",7,7,"user_wally_inactive");
        public static readonly TriggerType USER_WALLY_ACTIVE = new TriggerType("USER_WALLY_ACTIVE",8,8,"user_wally_active");
        public static readonly TriggerType USER_QUEST_GIVER_CLICKED = new TriggerType("USER_QUEST_GIVER_CLICKED",9,9,"user_quest_giver_clicked");
        /// <summary>
        /// USER_SECTOR_CLICKED holds code 10, the last in the run where ordinal and code coincide.
        /// The next constant, MOBILE_GUEST_ACTIVE, is where the two numbers first diverge.
        /// </summary>
        public static readonly TriggerType USER_SECTOR_CLICKED = new TriggerType("USER_SECTOR_CLICKED",10,10,"user_sector_clicked");
        /// <summary>
        /// Ordinal and hashValue part ways here: ordinal 11 pairs with code 40. Codes 11 to 39
        /// belong to no constant, so byHashValue throws for them.
        /// </summary>
        public static readonly TriggerType MOBILE_GUEST_ACTIVE = new TriggerType("MOBILE_GUEST_ACTIVE",11,40,"is_mobile_guest_account_active");
        /// <summary>
        /// LAST_USER_TRIGGER takes code 99, and every trigger after it has a code of 100 or more.
        /// Its XMLName is String.Empty, unlike every other constant.
        /// </summary>
        public static readonly TriggerType LAST_USER_TRIGGER = new TriggerType("LAST_USER_TRIGGER",12,99,string.Empty);
        /// <summary>
        /// From here on each hashValue is its ordinal plus 87. For example BUILDING_COUNT is
        /// ordinal 13 and code 100.
        /// </summary>
        public static readonly TriggerType BUILDING_COUNT = new TriggerType("BUILDING_COUNT",13,100,"building_count");
        /// <summary>
        /// STREET_COUNT follows the plus-87 rule: ordinal 14 gives code 101. byHashValue(101)
        /// returns this constant, but byOrdinal(101) returns DELTA_AVATAR_CHANGE, whose ordinal is
        /// 101.
        /// </summary>
        public static readonly TriggerType STREET_COUNT = new TriggerType("STREET_COUNT",14,101,"street_count");
        /// <summary>
        /// CITIZEN_COUNT (code 102) and CITIZEN_AND_ABOVE_COUNT (code 160) are distinct constants.
        /// Every lookup compares whole values, so the shorter name never matches the longer one or
        /// the other way round.
        /// </summary>
        public static readonly TriggerType CITIZEN_COUNT = new TriggerType("CITIZEN_COUNT",15,102,"citizen_count");
        /// <summary>
        /// LEVEL has XMLName "level", and LEVEL_UP has "level_up". Because byXMLName compares whole
        /// strings, "level_up" skips this constant even though it is tested first.
        /// </summary>
        public static readonly TriggerType LEVEL = new TriggerType("LEVEL",16,103,"level");
        /// <summary>
        /// XP is ordinal 17 and code 104, which is 17 plus 87.
        /// </summary>
        public static readonly TriggerType XP = new TriggerType("XP",17,104,"xp");
        /// <summary>
        /// COINS and GOODS keep capitalised XMLNames. byXMLName compares case-sensitively, so
        /// "coins" will not find COINS.
        /// </summary>
        public static readonly TriggerType COINS = new TriggerType("COINS",18,105,"Coins");
        /// <summary>
        /// GOODS uses the same capitalised style as COINS, so its key is "Goods". GOODS_QUOTA and
        /// GOODS_CONSUMPTION use lowercase keys ("goods_quota", "goods_consumption"), so the two
        /// spellings cannot be swapped in data files.
        /// </summary>
        public static readonly TriggerType GOODS = new TriggerType("GOODS",19,106,"Goods");
        /// <summary>
        /// TIMER is ordinal 20 and code 107. Its XMLName is the plain lowercase name, "timer".
        /// </summary>
        public static readonly TriggerType TIMER = new TriggerType("TIMER",20,107,"timer");
        public static readonly TriggerType CASH_FLOW = new TriggerType("CASH_FLOW",21,108,"cash_flow");
        public static readonly TriggerType DELTA_CITIZEN = new TriggerType("DELTA_CITIZEN",22,109,"delta_citizen");
        /// <summary>
        /// The XMLName is "produce", without the delta_ prefix the constant name carries.
        /// byXMLName("delta_produce") finds nothing and throws ArgumentException.
        /// byXMLName("produce") returns this constant, whose code is 110.
        /// </summary>
        public static readonly TriggerType DELTA_PRODUCE = new TriggerType("DELTA_PRODUCE",23,110,"produce");
        public static readonly TriggerType EFFICIENCY_QUOTA = new TriggerType("EFFICIENCY_QUOTA",24,111,"efficiency_quota");
        /// <summary>
        /// GOODS_QUOTA is ordinal 25 and code 112. It sits between EFFICIENCY_QUOTA (111) and
        /// GOODS_CONSUMPTION (113).
        /// </summary>
        public static readonly TriggerType GOODS_QUOTA = new TriggerType("GOODS_QUOTA",25,112,"goods_quota");
        public static readonly TriggerType GOODS_CONSUMPTION = new TriggerType("GOODS_CONSUMPTION",26,113,"goods_consumption");
        public static readonly TriggerType UPGRADEABLE_RESIDENCES = new TriggerType("UPGRADEABLE_RESIDENCES",27,114,"upgradeable_residences");
        public static readonly TriggerType RESIDENCE_COUNT_BY_LEVEL = new TriggerType("RESIDENCE_COUNT_BY_LEVEL",28,115,"residence_count_by_level");
        public static readonly TriggerType SATISFIED_NEEDS = new TriggerType("SATISFIED_NEEDS",29,116,"satisfied_needs");
        public static readonly TriggerType HAS_INFLUENCE_AREA = new TriggerType("HAS_INFLUENCE_AREA",30,117,"has_influence_area");
        /// <summary>
        /// TASK, ordinal 31 and code 118, has the key "task". It is a different constant from
        /// CURRENT_TASKS, whose key is "current_task".
        /// </summary>
        public static readonly TriggerType TASK = new TriggerType("TASK",31,118,"task");
        public static readonly TriggerType SHIP_COUNT = new TriggerType("SHIP_COUNT",32,119,"ship_count");
        public static readonly TriggerType SHIP_COUNT_BY_TASK = new TriggerType("SHIP_COUNT_BY_TASK",33,120,"ship_count_by_task");
        public static readonly TriggerType SHIP_COUNT_BY_SUBTASK = new TriggerType("SHIP_COUNT_BY_SUBTASK",34,121,"ship_count_by_subtask");
        public static readonly TriggerType SHIP_COUNT_BY_SIZE = new TriggerType("SHIP_COUNT_BY_SIZE",35,122,"ship_count_by_size");
        public static readonly TriggerType ISLAND_COUNT = new TriggerType("ISLAND_COUNT",36,123,"island_count");
        /// <summary>
        /// PENDING_ISLAND_COUNT (code 124) and ISLAND_COUNT (code 123) are separate constants. The
        /// shared suffix does not make them match each other in any lookup.
        /// </summary>
        public static readonly TriggerType PENDING_ISLAND_COUNT = new TriggerType("PENDING_ISLAND_COUNT",37,124,"pending_island_count");
        public static readonly TriggerType TRANSPORT_ROUTE_COUNT = new TriggerType("TRANSPORT_ROUTE_COUNT",38,125,"transport_route_count");
        public static readonly TriggerType ACTIVE_TRANSPORT_ROUTE_COUNT = new TriggerType("ACTIVE_TRANSPORT_ROUTE_COUNT",39,126,"active_transport_route_count");
        public static readonly TriggerType UNEXPLORED_SECTOR_COUNT = new TriggerType("UNEXPLORED_SECTOR_COUNT",40,127,"unexplored_sector_count");
        public static readonly TriggerType SECTOR_EXPLORED = new TriggerType("SECTOR_EXPLORED",41,128,"sector_explored");
        public static readonly TriggerType STORAGE_CAPACITY = new TriggerType("STORAGE_CAPACITY",42,129,"storage_capacity");
        /// <summary>
        /// The constant name is plural but the XMLName "current_task" is singular.
        /// byXMLName("current_tasks") throws, and byName needs "CURRENT_TASKS".
        /// </summary>
        public static readonly TriggerType CURRENT_TASKS = new TriggerType("CURRENT_TASKS",43,130,"current_task");
        public static readonly TriggerType AUTO_DELIVER_GOODS = new TriggerType("AUTO_DELIVER_GOODS",44,131,"auto_deliver_goods");
        public static readonly TriggerType AUTO_DELIVER_COINS = new TriggerType("AUTO_DELIVER_COINS",45,132,"auto_deliver_coins");
        public static readonly TriggerType HAS_ITEM = new TriggerType("HAS_ITEM",46,133,"has_item");
        public static readonly TriggerType FRIEND_COUNT = new TriggerType("FRIEND_COUNT",47,134,"friend_count");
        public static readonly TriggerType HAS_NPC_FRIEND = new TriggerType("HAS_NPC_FRIEND",48,135,"has_npc_friend");
        public static readonly TriggerType APPLIED_ITEMS = new TriggerType("APPLIED_ITEMS",49,136,"applied_items");
        public static readonly TriggerType APPLIED_ITEMS_ON_SHIP = new TriggerType("APPLIED_ITEMS_ON_SHIP",50,137,"applied_items_on_ship");
        public static readonly TriggerType APPLIED_ITEMS_ON_BUILDING = new TriggerType("APPLIED_ITEMS_ON_BUILDING",51,138,"applied_items_on_building");
        /// <summary>
        /// WEEKDAY is ordinal 52 and code 139, which is 52 plus 87. The key is "weekday".
        /// </summary>
        public static readonly TriggerType WEEKDAY = new TriggerType("WEEKDAY",52,139,"weekday");
        public static readonly TriggerType HOUR = new TriggerType("HOUR",53,140,"hour");
        public static readonly TriggerType HAS_AVATAR = new TriggerType("HAS_AVATAR",54,141,"has_avatar");
        public static readonly TriggerType HAS_UPGRADE_LEVEL = new TriggerType("HAS_UPGRADE_LEVEL",55,142,"has_upgrade_level");
        public static readonly TriggerType HAS_FERTILITY = new TriggerType("HAS_FERTILITY",56,143,"has_fertility");
        public static readonly TriggerType HAS_FERTILITY_ON_PENDING = new TriggerType("HAS_FERTILITY_ON_PENDING",57,144,"has_fertility_on_pending");
        public static readonly TriggerType HAS_ISLAND_SIZE = new TriggerType("HAS_ISLAND_SIZE",58,145,"has_island_size");
        public static readonly TriggerType HAS_MISSING_FIELDS = new TriggerType("HAS_MISSING_FIELDS",59,146,"has_missing_fields");
        public static readonly TriggerType HAS_DEPOSIT = new TriggerType("HAS_DEPOSIT",60,147,"has_deposit");
        public static readonly TriggerType IS_ISLAND_TYPE = new TriggerType("IS_ISLAND_TYPE",61,148,"is_island_type");
        public static readonly TriggerType IS_STARTING_ISLAND = new TriggerType("IS_STARTING_ISLAND",62,149,"is_starting_island");
        public static readonly TriggerType IS_SHOP_ISLAND = new TriggerType("IS_SHOP_ISLAND",63,150,"is_shop_island");
        public static readonly TriggerType IS_COLONY_ISLAND = new TriggerType("IS_COLONY_ISLAND",64,151,"is_colony_island");
        /// <summary>
        /// HAS_ADVENTURE_RUNNING, ordinal 65 and code 152, keeps the usual "has_" key prefix. It is
        /// the last constant before the two whose keys are spelled differently.
        /// </summary>
        public static readonly TriggerType HAS_ADVENTURE_RUNNING = new TriggerType("HAS_ADVENTURE_RUNNING",65,152,"has_adventure_running");
        /// <summary>
        /// This XMLName begins with "hos_", not "has_", and so does the next one. Data files must
        /// use that exact spelling.
        /// </summary>
        public static readonly TriggerType HAS_PERMANENT_TRANSFER_ROUTE = new TriggerType("HAS_PERMANENT_TRANSFER_ROUTE",66,153,"hos_permanent_transfer_route");
        /// <summary>
        /// byXMLName tests HAS_PERMANENT_TRANSFER_ROUTE before this constant, and both tests
        /// compare whole strings. So the shorter key never swallows
        /// "hos_permanent_transfer_route_with_goods", and each key resolves to its own constant.
        /// </summary>
        public static readonly TriggerType HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS = new TriggerType("HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS",67,154,"hos_permanent_transfer_route_with_goods");
        public static readonly TriggerType RUNNING_POOL_BY_FILE = new TriggerType("RUNNING_POOL_BY_FILE",68,155,"running_pool_by_file");
        public static readonly TriggerType RUNNING_POOL_BY_GROUP = new TriggerType("RUNNING_POOL_BY_GROUP",69,156,"running_pool_by_group");
        public static readonly TriggerType RUNNING_POOL_BY_NAME = new TriggerType("RUNNING_POOL_BY_NAME",70,157,"running_pool_by_name");
        /// <summary>
        /// RUNNING_POOL is declared after its three BY_ variants. Only an exact match selects it,
        /// so the order of these four makes no difference to any lookup.
        /// </summary>
        public static readonly TriggerType RUNNING_POOL = new TriggerType("RUNNING_POOL",71,158,"running_pool");
        public static readonly TriggerType GENERIC_CURRENCY = new TriggerType("GENERIC_CURRENCY",72,159,"generic_currency");
        public static readonly TriggerType CITIZEN_AND_ABOVE_COUNT = new TriggerType("CITIZEN_AND_ABOVE_COUNT",73,160,"citizen_and_above_count");
        public static readonly TriggerType EXPLORATION_SPOT_PROGRESS = new TriggerType("EXPLORATION_SPOT_PROGRESS",74,161,"exploration_spot_progress");
        public static readonly TriggerType ACHIEVEMENT = new TriggerType("ACHIEVEMENT",75,162,"achievement");
        public static readonly TriggerType HAS_ACHIEVEMENT = new TriggerType("HAS_ACHIEVEMENT",76,163,"has_achievement");
        /// <summary>
        /// TIME_OF_EVENT (code 164) and REMAINING_TIME_OF_EVENT (code 165) differ by a prefix.
        /// Exact comparison keeps them apart.
        /// </summary>
        public static readonly TriggerType TIME_OF_EVENT = new TriggerType("TIME_OF_EVENT",77,164,"time_of_event");
        public static readonly TriggerType REMAINING_TIME_OF_EVENT = new TriggerType("REMAINING_TIME_OF_EVENT",78,165,"remaining_time_of_event");
        public static readonly TriggerType TIME_SESSION = new TriggerType("TIME_SESSION",79,166,"time_session");
        public static readonly TriggerType TIME_ONLINE = new TriggerType("TIME_ONLINE",80,167,"time_online");
        public static readonly TriggerType TIME_ZONE = new TriggerType("TIME_ZONE",81,168,"time_zone");
        public static readonly TriggerType NEW_BUILDING = new TriggerType("NEW_BUILDING",82,169,"new_building");
        public static readonly TriggerType DELETE_BUILDING = new TriggerType("DELETE_BUILDING",83,170,"delete_building");
        public static readonly TriggerType NEW_STREET = new TriggerType("NEW_STREET",84,171,"new_street");
        public static readonly TriggerType DELTA_ACHIEVEMENT = new TriggerType("DELTA_ACHIEVEMENT",85,172,"delta_achievement");
        /// <summary>
        /// DELTA_SHIP is ordinal 86 and code 173. Its key is the lowercase name "delta_ship".
        /// </summary>
        public static readonly TriggerType DELTA_SHIP = new TriggerType("DELTA_SHIP",86,173,"delta_ship");
        /// <summary>
        /// The XMLName is plural ("delta_islands") while the constant name is singular. Lookups by
        /// XMLName need the plural form.
        /// </summary>
        public static readonly TriggerType DELTA_ISLAND = new TriggerType("DELTA_ISLAND",87,174,"delta_islands");
        /// <summary>
        /// Like DELTA_ISLAND, this key is plural ("delta_pending_islands") while the constant name
        /// is singular. byXMLName("delta_pending_island") throws.
        /// </summary>
        public static readonly TriggerType DELTA_PENDING_ISLAND = new TriggerType("DELTA_PENDING_ISLAND",88,175,"delta_pending_islands");
        public static readonly TriggerType DELTA_TASK_START = new TriggerType("DELTA_TASK_START",89,176,"delta_task_start");
        public static readonly TriggerType DELTA_TASK_STOP = new TriggerType("DELTA_TASK_STOP",90,177,"delta_task_stop");
        public static readonly TriggerType DELTA_SECTOR = new TriggerType("DELTA_SECTOR",91,178,"delta_sector");
        public static readonly TriggerType TOGGLE_PRODUCTION = new TriggerType("TOGGLE_PRODUCTION",92,179,"toggle_production");
        public static readonly TriggerType TOGGLE_CONSUMPTION = new TriggerType("TOGGLE_CONSUMPTION",93,180,"toggle_consumption");
        /// <summary>
        /// The name and XMLName differ in wording here ("delta_storage"). byName and byXMLName each
        /// accept only their own string.
        /// </summary>
        public static readonly TriggerType STORAGE_CAPACITY_CHANGED = new TriggerType("STORAGE_CAPACITY_CHANGED",94,181,"delta_storage");
        public static readonly TriggerType DELTA_GOODS_LOADED = new TriggerType("DELTA_GOODS_LOADED",95,182,"delta_goods_loaded");
        public static readonly TriggerType DELTA_GOODS_UNLOADED = new TriggerType("DELTA_GOODS_UNLOADED",96,183,"delta_goods_unloaded");
        public static readonly TriggerType DELTA_GOODS_SOLD = new TriggerType("DELTA_GOODS_SOLD",97,184,"delta_goods_sold");
        public static readonly TriggerType DELTA_GOODS_BOUGHT = new TriggerType("DELTA_GOODS_BOUGHT",98,185,"delta_goods_bought");
        /// <summary>
        /// DELTA_TRADE_INCOME has ordinal 99, the number LAST_USER_TRIGGER uses as its code.
        /// byOrdinal(99) returns this constant, while byHashValue(99) returns LAST_USER_TRIGGER.
        /// </summary>
        public static readonly TriggerType DELTA_TRADE_INCOME = new TriggerType("DELTA_TRADE_INCOME",99,186,"delta_trade_income");
        /// <summary>
        /// DELTA_TRADE_COSTS is ordinal 100 and code 187. byHashValue(100) returns BUILDING_COUNT
        /// instead, and byOrdinal(100) lands here.
        /// </summary>
        public static readonly TriggerType DELTA_TRADE_COSTS = new TriggerType("DELTA_TRADE_COSTS",100,187,"delta_trade_costs");
        public static readonly TriggerType DELTA_AVATAR_CHANGE = new TriggerType("DELTA_AVATAR_CHANGE",101,188,"delta_avatar_change");
        public static readonly TriggerType DELTA_AVATAR_UNLOCK = new TriggerType("DELTA_AVATAR_UNLOCK",102,189,"delta_avatar_unlock");
        public static readonly TriggerType DELTA_TRADE_CREATED = new TriggerType("DELTA_TRADE_CREATED",103,190,"delta_trade_created");
        public static readonly TriggerType DELTA_TRADE_CANCELED = new TriggerType("DELTA_TRADE_CANCELED",104,191,"delta_trade_canceled");
        public static readonly TriggerType DELTA_TRADE_ACCEPTED = new TriggerType("DELTA_TRADE_ACCEPTED",105,192,"delta_trade_accepted");
        /// <summary>
        /// LEVEL_UP is ordinal 106 and code 193. It is not related to LEVEL in any lookup; the two
        /// share only a name prefix.
        /// </summary>
        public static readonly TriggerType LEVEL_UP = new TriggerType("LEVEL_UP",106,193,"level_up");
        public static readonly TriggerType DELTA_PIER = new TriggerType("DELTA_PIER",107,194,"delta_pier");
        public static readonly TriggerType DELTA_ADD_ITEM = new TriggerType("DELTA_ADD_ITEM",108,195,"delta_add_item");
        public static readonly TriggerType DELTA_REMOVE_ITEM = new TriggerType("DELTA_REMOVE_ITEM",109,196,"delta_remove_item");
        public static readonly TriggerType DELTA_BUY_ITEM = new TriggerType("DELTA_BUY_ITEM",110,197,"delta_buy_item");
        public static readonly TriggerType NEW_FRIEND = new TriggerType("NEW_FRIEND",111,198,"new_friend");
        public static readonly TriggerType DELTA_APPLY_ITEM = new TriggerType("DELTA_APPLY_ITEM",112,199,"delta_apply_item");
        public static readonly TriggerType DELTA_APPLY_ITEM_ON_SHIP = new TriggerType("DELTA_APPLY_ITEM_ON_SHIP",113,200,"delta_apply_item_on_ship");
        public static readonly TriggerType DELTA_APPLY_ITEM_ON_BUILDING = new TriggerType("DELTA_APPLY_ITEM_ON_BUILDING",114,201,"delta_apply_item_on_building");
        public static readonly TriggerType DELTA_APPLY_ITEM_ON_NPC = new TriggerType("DELTA_APPLY_ITEM_ON_NPC",115,202,"delta_apply_item_on_npc");
        public static readonly TriggerType DELTA_APPLY_ITEM_ON_FRIEND = new TriggerType("DELTA_APPLY_ITEM_ON_FRIEND",116,203,"delta_apply_item_on_friend");
        public static readonly TriggerType DELTA_UPGRADE_BUILDING = new TriggerType("DELTA_UPGRADE_BUILDING",117,204,"delta_upgrade_building");
        public static readonly TriggerType DELTA_UPGRADE_INHABITANTS = new TriggerType("DELTA_UPGRADE_INHABITANTS",118,205,"delta_upgrade_inhabitants");
        public static readonly TriggerType HAS_VISITED_NPC = new TriggerType("HAS_VISITED_NPC",119,206,"has_visited_npc");
        public static readonly TriggerType DELTA_POOL_STARTED = new TriggerType("DELTA_POOL_STARTED",120,207,"delta_pool_started");
        public static readonly TriggerType DELTA_POOL_STOPPED = new TriggerType("DELTA_POOL_STOPPED",121,208,"delta_pool_stopped");
        public static readonly TriggerType DELTA_EXPLORATION_STEP = new TriggerType("DELTA_EXPLORATION_STEP",122,209,"delta_exploration_step");
        public static readonly TriggerType DELTA_GENERIC_CURRENCY = new TriggerType("DELTA_GENERIC_CURRENCY",123,210,"delta_generic_currency");
        /// <summary>
        /// DELTA_RUBY (code 211), DELTA_RUBIES_CONVERTED (code 217) and DELTA_RUBY_SPENT (code 245)
        /// are three separate constants. Each has its own lowercase key.
        /// </summary>
        public static readonly TriggerType DELTA_RUBY = new TriggerType("DELTA_RUBY",124,211,"delta_ruby");
        public static readonly TriggerType DELTA_EXPLORATION_SPOT_PROGRESS = new TriggerType("DELTA_EXPLORATION_SPOT_PROGRESS",125,212,"delta_exploration_spot_progress");
        public static readonly TriggerType DELTA_VISIT_ISLAND = new TriggerType("DELTA_VISIT_ISLAND",126,213,"delta_visit_island");
        public static readonly TriggerType BUILDING_TYPE_COUNT = new TriggerType("BUILDING_TYPE_COUNT",127,214,"building_type_count");
        public static readonly TriggerType BUILDING_COUNT_BY_BLOCKING = new TriggerType("BUILDING_COUNT_BY_BLOCKING",128,215,"building_count_by_blocking");
        /// <summary>
        /// IS_EXPLORING_SECTOR, ordinal 129 and code 216, is among the last constants that follow
        /// the plus-87 rule. It sits just before the skipped code.
        /// </summary>
        public static readonly TriggerType IS_EXPLORING_SECTOR = new TriggerType("IS_EXPLORING_SECTOR",129,216,"is_exploring_sector");
        /// <summary>
        /// Code 218 is skipped after this constant. From MONUMENT_PHASE_HAS_GOOD on, each hashValue
        /// is its ordinal plus 88, for example 131 and 219.
        /// </summary>
        public static readonly TriggerType DELTA_RUBIES_CONVERTED = new TriggerType("DELTA_RUBIES_CONVERTED",130,217,"delta_rubies_converted");
        /// <summary>
        /// MONUMENT_PHASE_HAS_GOOD is ordinal 131 and code 219, which is 131 plus 88.
        /// </summary>
        public static readonly TriggerType MONUMENT_PHASE_HAS_GOOD = new TriggerType("MONUMENT_PHASE_HAS_GOOD",131,219,"monument_phase_has_good");
        public static readonly TriggerType DELIVER_GOODS = new TriggerType("DELIVER_GOODS",132,220,"deliver_goods");
        public static readonly TriggerType DELIVER_COINS = new TriggerType("DELIVER_COINS",133,221,"deliver_coins");
        public static readonly TriggerType RUNNING_QUESTS_BY_FILE = new TriggerType("RUNNING_QUESTS_BY_FILE",134,222,"running_quests_by_file");
        public static readonly TriggerType DELIVER_GENERIC_CURRENCY = new TriggerType("DELIVER_GENERIC_CURRENCY",135,223,"deliver_generic_currency");
        public static readonly TriggerType HAS_GUILD = new TriggerType("HAS_GUILD",136,224,"has_guild");
        public static readonly TriggerType MONUMENT_PHASE_HAS_ITEM = new TriggerType("MONUMENT_PHASE_HAS_ITEM",137,225,"monument_phase_has_item");
        /// <summary>
        /// HAS_SEND_HELP_REQUEST is ordinal 138 and code 226. Its key matches the lowercase name
        /// exactly, "has_send_help_request".
        /// </summary>
        public static readonly TriggerType HAS_SEND_HELP_REQUEST = new TriggerType("HAS_SEND_HELP_REQUEST",138,226,"has_send_help_request");
        public static readonly TriggerType DELTA_MAIL_ACCEPTED = new TriggerType("DELTA_MAIL_ACCEPTED",139,227,"delta_mail_accepted");
        public static readonly TriggerType DELTA_MAIL_DECLINED = new TriggerType("DELTA_MAIL_DECLINED",140,228,"delta_mail_declined");
        public static readonly TriggerType DELTA_MAIL_ACCEPTED_RECEIVER = new TriggerType("DELTA_MAIL_ACCEPTED_RECEIVER",141,229,"delta_mail_accepted_receiver");
        public static readonly TriggerType DELTA_MAIL_ACCEPTED_SENDER = new TriggerType("DELTA_MAIL_ACCEPTED_SENDER",142,230,"delta_mail_accepted_sender");
        public static readonly TriggerType DELTA_MAIL_DECLINED_RECEIVER = new TriggerType("DELTA_MAIL_DECLINED_RECEIVER",143,231,"delta_mail_declined_receiver");
        public static readonly TriggerType DELTA_MAIL_DECLINED_SENDER = new TriggerType("DELTA_MAIL_DECLINED_SENDER",144,232,"delta_mail_declined_sender");
        public static readonly TriggerType DELTA_HAS_PATTERN = new TriggerType("DELTA_HAS_PATTERN",145,233,"delta_has_pattern");
        public static readonly TriggerType HAS_PATTERN = new TriggerType("HAS_PATTERN",146,234,"has_pattern");
        public static readonly TriggerType DELTA_APPLY_ITEM_ON_FRIEND_OBJECT = new TriggerType("DELTA_APPLY_ITEM_ON_FRIEND_OBJECT",147,235,"delta_apply_item_on_friend_object");
        public static readonly TriggerType DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE = new TriggerType("DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE",148,236,"delta_apply_item_on_friend_building_type");
        /// <summary>
        /// The constant name is spelled LEADERBORD, but the XMLName is spelled "leaderboard".
        /// byName and byXMLName each need their own spelling.
        /// </summary>
        public static readonly TriggerType LEADERBORD_POSITION = new TriggerType("LEADERBORD_POSITION",149,237,"leaderboard_position");
        /// <summary>
        /// FINAL_LEADERBORD_POSITION has the same split spelling as LEADERBORD_POSITION. byName
        /// needs "FINAL_LEADERBORD_POSITION", while byXMLName needs "final_leaderboard_position".
        /// </summary>
        public static readonly TriggerType FINAL_LEADERBORD_POSITION = new TriggerType("FINAL_LEADERBORD_POSITION",150,238,"final_leaderboard_position");
        public static readonly TriggerType DELTA_SHIPTASK_START = new TriggerType("DELTA_SHIPTASK_START",151,239,"delta_shiptask_start");
        public static readonly TriggerType DELTA_SHIPTASK_STOP = new TriggerType("DELTA_SHIPTASK_STOP",152,240,"delta_shiptask_stop");
        public static readonly TriggerType IS_TREE_LEAF_UNLOCKED = new TriggerType("IS_TREE_LEAF_UNLOCKED",153,241,"is_tree_leaf_unlocked");
        /// <summary>
        /// FROM_TO_DATE is ordinal 154 and code 242, which is 154 plus 88.
        /// </summary>
        public static readonly TriggerType FROM_TO_DATE = new TriggerType("FROM_TO_DATE",154,242,"from_to_date");
        public static readonly TriggerType IS_UPGRADE_LEVEL = new TriggerType("IS_UPGRADE_LEVEL",155,243,"is_upgrade_level");
        public static readonly TriggerType MONUMENT_PROGRESS = new TriggerType("MONUMENT_PROGRESS",156,244,"monument_progress");
        /// <summary>
        /// DELTA_RUBY_SPENT, ordinal 157 and code 245, is the highest value in both numbering
        /// schemes. A new constant after it must also be added by hand to byOrdinal, byName,
        /// byHashValue, byXMLName and makeEnumValues, because none of them is derived from the
        /// declarations. A lookup that leaves it out throws for that constant.
        /// </summary>
        public static readonly TriggerType DELTA_RUBY_SPENT = new TriggerType("DELTA_RUBY_SPENT",157,245,"delta_ruby_spent");
/**
         * The internal value of the enum.
         */
        private readonly string _name;
        /// <summary>
        /// Ordinal is the constant's position in declaration order and in the values() list.
        /// byOrdinal relies on it being unique.
        /// </summary>
        private readonly int _ordinal;
        /// <summary>
        /// This is a fixed numeric code per constant, separate from GetHashCode. byHashValue relies
        /// on it being unique.
        /// </summary>
        private readonly int __hashValue;
        /// <summary>
        /// This is the key used in data files, matched exactly by byXMLName.
        /// </summary>
        private readonly string __xMLName;
        #region gets/sets
        /// <summary>
        /// name returns the string passed to the constructor, which here is spelled like the field
        /// identifier. toString returns it, and byName matches against it.
        /// </summary>
        public string name {
            get{ return _name;}
        }
        /// <summary>
        /// ordinal is what byOrdinal and Equals compare. It also equals the index the constant
        /// occupies in the Vector returned by values().
        /// </summary>
        public int ordinal {
            get{ return _ordinal;}
        }
        /// <summary>
        /// hashValue returns the fixed code that byHashValue compares. For example, COINS gives 105
        /// and MONUMENT_PROGRESS gives 244.
        /// </summary>
        public int hashValue {
            get{ return __hashValue;}
        }
        /// <summary>
        /// XMLName returns the key byXMLName compares. For most constants it is the lowercase name,
        /// but several differ in case, wording, number or spelling, as marked at their
        /// declarations.
        /// </summary>
        public string XMLName {
            get{ return __xMLName;}
        }
        /// <summary>
        /// Equality compares ordinals only, so it holds as long as no two constants share an
        /// ordinal. Null is not equal.
        /// </summary>
        public bool Equals(TriggerType other)
        {
            // With the private constructor, no instances exist beyond the declared constants.
            // Comparing ordinals therefore gives the same answer as comparing references for them.
            // Because of the null check, a.Equals(null) returns false instead of throwing.
            return other != null && ordinal == other.ordinal;
        }
        /**
         * Private constructor so only we can instantiate this class.  Otherwise,
         * code could instantiate its own enums outside of this container class.
         */
        private TriggerType(string name, int ordinal, int hashValue, string XMLName)
        {
            // The constructor runs once per constant while the static fields initialise, in
            // declaration order. It stores its arguments unchanged and checks nothing. Unique
            // ordinals, codes and keys depend entirely on the literal values in the declarations.
            this._name = name;
            this._ordinal = ordinal;
            // The code is kept in __hashValue, so it never interferes with the runtime hash code
            // of the object.
            this.__hashValue = hashValue;
            this.__xMLName = XMLName;
        }
        /**
         * Translate an ordinal value to its corresponding enumeration value.
         * 
         * @param ordinal The ordinal value which should be converted to an enumeration.
         * @return The enumeration which corresponds to the passed in ordinal.
         */
        public static TriggerType byOrdinal(int ordinal) {
            // byOrdinal tests each constant in declaration order and returns at the first equal
            // ordinal. Because ordinals run 0, 1, 2 and so on in that order, ordinal n is found
            // after n + 1 comparisons. byOrdinal(0) stops at this first test with UNSET.
            if(ordinal == TriggerType.UNSET.ordinal) {
                return TriggerType.UNSET;
            }
            if(ordinal == TriggerType.USER_ZOOM.ordinal) {
                return TriggerType.USER_ZOOM;
            }
            if(ordinal == TriggerType.USER_SCROLL.ordinal) {
                return TriggerType.USER_SCROLL;
            }
            if(ordinal == TriggerType.USER_KEY.ordinal) {
                return TriggerType.USER_KEY;
            }
            if(ordinal == TriggerType.USER_BUILDING.ordinal) {
                return TriggerType.USER_BUILDING;
            }
            if(ordinal == TriggerType.USER_BUTTON.ordinal) {
                return TriggerType.USER_BUTTON;
            }
            if(ordinal == TriggerType.USER_ONLINE.ordinal) {
                return TriggerType.USER_ONLINE;
            }
            if(ordinal == TriggerType.USER_WALLY_INACTIVE.ordinal) {
                return TriggerType.USER_WALLY_INACTIVE;
            }
            if(ordinal == TriggerType.USER_WALLY_ACTIVE.ordinal) {
                return TriggerType.USER_WALLY_ACTIVE;
            }
            if(ordinal == TriggerType.USER_QUEST_GIVER_CLICKED.ordinal) {
                return TriggerType.USER_QUEST_GIVER_CLICKED;
            }
            if(ordinal == TriggerType.USER_SECTOR_CLICKED.ordinal) {
                return TriggerType.USER_SECTOR_CLICKED;
            }
            // byOrdinal(11) returns MOBILE_GUEST_ACTIVE here. Its code 40 plays no part in this
            // search, so byOrdinal(40) returns UNEXPLORED_SECTOR_COUNT instead.
            if(ordinal == TriggerType.MOBILE_GUEST_ACTIVE.ordinal) {
                return TriggerType.MOBILE_GUEST_ACTIVE;
            }
            // byOrdinal(12) returns LAST_USER_TRIGGER, although its code is 99.
            if(ordinal == TriggerType.LAST_USER_TRIGGER.ordinal) {
                return TriggerType.LAST_USER_TRIGGER;
            }
            // From BUILDING_COUNT on, ordinal and code no longer coincide. Passing code 100 here
            // would not return BUILDING_COUNT; it would run on to DELTA_TRADE_COSTS, the constant
            // with ordinal 100.
            if(ordinal == TriggerType.BUILDING_COUNT.ordinal) {
                return TriggerType.BUILDING_COUNT;
            }
            if(ordinal == TriggerType.STREET_COUNT.ordinal) {
                return TriggerType.STREET_COUNT;
            }
            if(ordinal == TriggerType.CITIZEN_COUNT.ordinal) {
                return TriggerType.CITIZEN_COUNT;
            }
            if(ordinal == TriggerType.LEVEL.ordinal) {
                return TriggerType.LEVEL;
            }
            if(ordinal == TriggerType.XP.ordinal) {
                return TriggerType.XP;
            }
            // byOrdinal(18) returns COINS, whose code is 105. Passing 105 here would return
            // DELTA_TRADE_ACCEPTED, the constant with ordinal 105.
            if(ordinal == TriggerType.COINS.ordinal) {
                return TriggerType.COINS;
            }
            if(ordinal == TriggerType.GOODS.ordinal) {
                return TriggerType.GOODS;
            }
            if(ordinal == TriggerType.TIMER.ordinal) {
                return TriggerType.TIMER;
            }
            if(ordinal == TriggerType.CASH_FLOW.ordinal) {
                return TriggerType.CASH_FLOW;
            }
            if(ordinal == TriggerType.DELTA_CITIZEN.ordinal) {
                return TriggerType.DELTA_CITIZEN;
            }
            if(ordinal == TriggerType.DELTA_PRODUCE.ordinal) {
                return TriggerType.DELTA_PRODUCE;
            }
            if(ordinal == TriggerType.EFFICIENCY_QUOTA.ordinal) {
                return TriggerType.EFFICIENCY_QUOTA;
            }
            if(ordinal == TriggerType.GOODS_QUOTA.ordinal) {
                return TriggerType.GOODS_QUOTA;
            }
            if(ordinal == TriggerType.GOODS_CONSUMPTION.ordinal) {
                return TriggerType.GOODS_CONSUMPTION;
            }
            if(ordinal == TriggerType.UPGRADEABLE_RESIDENCES.ordinal) {
                return TriggerType.UPGRADEABLE_RESIDENCES;
            }
            if(ordinal == TriggerType.RESIDENCE_COUNT_BY_LEVEL.ordinal) {
                return TriggerType.RESIDENCE_COUNT_BY_LEVEL;
            }
            if(ordinal == TriggerType.SATISFIED_NEEDS.ordinal) {
                return TriggerType.SATISFIED_NEEDS;
            }
            if(ordinal == TriggerType.HAS_INFLUENCE_AREA.ordinal) {
                return TriggerType.HAS_INFLUENCE_AREA;
            }
            if(ordinal == TriggerType.TASK.ordinal) {
                return TriggerType.TASK;
            }
            if(ordinal == TriggerType.SHIP_COUNT.ordinal) {
                return TriggerType.SHIP_COUNT;
            }
            if(ordinal == TriggerType.SHIP_COUNT_BY_TASK.ordinal) {
                return TriggerType.SHIP_COUNT_BY_TASK;
            }
            if(ordinal == TriggerType.SHIP_COUNT_BY_SUBTASK.ordinal) {
                return TriggerType.SHIP_COUNT_BY_SUBTASK;
            }
            if(ordinal == TriggerType.SHIP_COUNT_BY_SIZE.ordinal) {
                return TriggerType.SHIP_COUNT_BY_SIZE;
            }
            if(ordinal == TriggerType.ISLAND_COUNT.ordinal) {
                return TriggerType.ISLAND_COUNT;
            }
            if(ordinal == TriggerType.PENDING_ISLAND_COUNT.ordinal) {
                return TriggerType.PENDING_ISLAND_COUNT;
            }
            if(ordinal == TriggerType.TRANSPORT_ROUTE_COUNT.ordinal) {
                return TriggerType.TRANSPORT_ROUTE_COUNT;
            }
            if(ordinal == TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT.ordinal) {
                return TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT;
            }
            // byOrdinal(40) matches UNEXPLORED_SECTOR_COUNT here. That is a different constant
            // from MOBILE_GUEST_ACTIVE, which byHashValue returns for the same number.
            if(ordinal == TriggerType.UNEXPLORED_SECTOR_COUNT.ordinal) {
                return TriggerType.UNEXPLORED_SECTOR_COUNT;
            }
            if(ordinal == TriggerType.SECTOR_EXPLORED.ordinal) {
                return TriggerType.SECTOR_EXPLORED;
            }
            if(ordinal == TriggerType.STORAGE_CAPACITY.ordinal) {
                return TriggerType.STORAGE_CAPACITY;
            }
            if(ordinal == TriggerType.CURRENT_TASKS.ordinal) {
                return TriggerType.CURRENT_TASKS;
            }
            if(ordinal == TriggerType.AUTO_DELIVER_GOODS.ordinal) {
                return TriggerType.AUTO_DELIVER_GOODS;
            }
            if(ordinal == TriggerType.AUTO_DELIVER_COINS.ordinal) {
                return TriggerType.AUTO_DELIVER_COINS;
            }
            if(ordinal == TriggerType.HAS_ITEM.ordinal) {
                return TriggerType.HAS_ITEM;
            }
            if(ordinal == TriggerType.FRIEND_COUNT.ordinal) {
                return TriggerType.FRIEND_COUNT;
            }
            if(ordinal == TriggerType.HAS_NPC_FRIEND.ordinal) {
                return TriggerType.HAS_NPC_FRIEND;
            }
            if(ordinal == TriggerType.APPLIED_ITEMS.ordinal) {
                return TriggerType.APPLIED_ITEMS;
            }
            if(ordinal == TriggerType.APPLIED_ITEMS_ON_SHIP.ordinal) {
                return TriggerType.APPLIED_ITEMS_ON_SHIP;
            }
            if(ordinal == TriggerType.APPLIED_ITEMS_ON_BUILDING.ordinal) {
                return TriggerType.APPLIED_ITEMS_ON_BUILDING;
            }
            if(ordinal == TriggerType.WEEKDAY.ordinal) {
                return TriggerType.WEEKDAY;
            }
            if(ordinal == TriggerType.HOUR.ordinal) {
                return TriggerType.HOUR;
            }
            if(ordinal == TriggerType.HAS_AVATAR.ordinal) {
                return TriggerType.HAS_AVATAR;
            }
            if(ordinal == TriggerType.HAS_UPGRADE_LEVEL.ordinal) {
                return TriggerType.HAS_UPGRADE_LEVEL;
            }
            if(ordinal == TriggerType.HAS_FERTILITY.ordinal) {
                return TriggerType.HAS_FERTILITY;
            }
            if(ordinal == TriggerType.HAS_FERTILITY_ON_PENDING.ordinal) {
                return TriggerType.HAS_FERTILITY_ON_PENDING;
            }
            if(ordinal == TriggerType.HAS_ISLAND_SIZE.ordinal) {
                return TriggerType.HAS_ISLAND_SIZE;
            }
            if(ordinal == TriggerType.HAS_MISSING_FIELDS.ordinal) {
                return TriggerType.HAS_MISSING_FIELDS;
            }
            if(ordinal == TriggerType.HAS_DEPOSIT.ordinal) {
                return TriggerType.HAS_DEPOSIT;
            }
            if(ordinal == TriggerType.IS_ISLAND_TYPE.ordinal) {
                return TriggerType.IS_ISLAND_TYPE;
            }
            if(ordinal == TriggerType.IS_STARTING_ISLAND.ordinal) {
                return TriggerType.IS_STARTING_ISLAND;
            }
            if(ordinal == TriggerType.IS_SHOP_ISLAND.ordinal) {
                return TriggerType.IS_SHOP_ISLAND;
            }
            if(ordinal == TriggerType.IS_COLONY_ISLAND.ordinal) {
                return TriggerType.IS_COLONY_ISLAND;
            }
            if(ordinal == TriggerType.HAS_ADVENTURE_RUNNING.ordinal) {
                return TriggerType.HAS_ADVENTURE_RUNNING;
            }
            // HAS_PERMANENT_TRANSFER_ROUTE is found at ordinal 66. Its unusual key has no effect
            // on ordinal lookups.
            if(ordinal == TriggerType.HAS_PERMANENT_TRANSFER_ROUTE.ordinal) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE;
            }
            if(ordinal == TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.ordinal) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;
            }
            if(ordinal == TriggerType.RUNNING_POOL_BY_FILE.ordinal) {
                return TriggerType.RUNNING_POOL_BY_FILE;
            }
            if(ordinal == TriggerType.RUNNING_POOL_BY_GROUP.ordinal) {
                return TriggerType.RUNNING_POOL_BY_GROUP;
            }
            if(ordinal == TriggerType.RUNNING_POOL_BY_NAME.ordinal) {
                return TriggerType.RUNNING_POOL_BY_NAME;
            }
            if(ordinal == TriggerType.RUNNING_POOL.ordinal) {
                return TriggerType.RUNNING_POOL;
            }
            if(ordinal == TriggerType.GENERIC_CURRENCY.ordinal) {
                return TriggerType.GENERIC_CURRENCY;
            }
            if(ordinal == TriggerType.CITIZEN_AND_ABOVE_COUNT.ordinal) {
                return TriggerType.CITIZEN_AND_ABOVE_COUNT;
            }
            if(ordinal == TriggerType.EXPLORATION_SPOT_PROGRESS.ordinal) {
                return TriggerType.EXPLORATION_SPOT_PROGRESS;
            }
            if(ordinal == TriggerType.ACHIEVEMENT.ordinal) {
                return TriggerType.ACHIEVEMENT;
            }
            if(ordinal == TriggerType.HAS_ACHIEVEMENT.ordinal) {
                return TriggerType.HAS_ACHIEVEMENT;
            }
            if(ordinal == TriggerType.TIME_OF_EVENT.ordinal) {
                return TriggerType.TIME_OF_EVENT;
            }
            if(ordinal == TriggerType.REMAINING_TIME_OF_EVENT.ordinal) {
                return TriggerType.REMAINING_TIME_OF_EVENT;
            }
            if(ordinal == TriggerType.TIME_SESSION.ordinal) {
                return TriggerType.TIME_SESSION;
            }
            if(ordinal == TriggerType.TIME_ONLINE.ordinal) {
                return TriggerType.TIME_ONLINE;
            }
            if(ordinal == TriggerType.TIME_ZONE.ordinal) {
                return TriggerType.TIME_ZONE;
            }
            if(ordinal == TriggerType.NEW_BUILDING.ordinal) {
                return TriggerType.NEW_BUILDING;
            }
            if(ordinal == TriggerType.DELETE_BUILDING.ordinal) {
                return TriggerType.DELETE_BUILDING;
            }
            if(ordinal == TriggerType.NEW_STREET.ordinal) {
                return TriggerType.NEW_STREET;
            }
            if(ordinal == TriggerType.DELTA_ACHIEVEMENT.ordinal) {
                return TriggerType.DELTA_ACHIEVEMENT;
            }
            if(ordinal == TriggerType.DELTA_SHIP.ordinal) {
                return TriggerType.DELTA_SHIP;
            }
            // byOrdinal(87) returns DELTA_ISLAND. The number 87 is also the offset between ordinal
            // and code for the middle block: 87 plus 87 gives its code 174.
            if(ordinal == TriggerType.DELTA_ISLAND.ordinal) {
                return TriggerType.DELTA_ISLAND;
            }
            if(ordinal == TriggerType.DELTA_PENDING_ISLAND.ordinal) {
                return TriggerType.DELTA_PENDING_ISLAND;
            }
            if(ordinal == TriggerType.DELTA_TASK_START.ordinal) {
                return TriggerType.DELTA_TASK_START;
            }
            if(ordinal == TriggerType.DELTA_TASK_STOP.ordinal) {
                return TriggerType.DELTA_TASK_STOP;
            }
            if(ordinal == TriggerType.DELTA_SECTOR.ordinal) {
                return TriggerType.DELTA_SECTOR;
            }
            if(ordinal == TriggerType.TOGGLE_PRODUCTION.ordinal) {
                return TriggerType.TOGGLE_PRODUCTION;
            }
            if(ordinal == TriggerType.TOGGLE_CONSUMPTION.ordinal) {
                return TriggerType.TOGGLE_CONSUMPTION;
            }
            if(ordinal == TriggerType.STORAGE_CAPACITY_CHANGED.ordinal) {
                return TriggerType.STORAGE_CAPACITY_CHANGED;
            }
            if(ordinal == TriggerType.DELTA_GOODS_LOADED.ordinal) {
                return TriggerType.DELTA_GOODS_LOADED;
            }
            if(ordinal == TriggerType.DELTA_GOODS_UNLOADED.ordinal) {
                return TriggerType.DELTA_GOODS_UNLOADED;
            }
            if(ordinal == TriggerType.DELTA_GOODS_SOLD.ordinal) {
                return TriggerType.DELTA_GOODS_SOLD;
            }
            if(ordinal == TriggerType.DELTA_GOODS_BOUGHT.ordinal) {
                return TriggerType.DELTA_GOODS_BOUGHT;
            }
            // byOrdinal(99) returns DELTA_TRADE_INCOME, which means a code of 99 passed here by
            // mistake would silently yield this constant instead of LAST_USER_TRIGGER. No
            // exception signals the mix-up.
            if(ordinal == TriggerType.DELTA_TRADE_INCOME.ordinal) {
                return TriggerType.DELTA_TRADE_INCOME;
            }
            if(ordinal == TriggerType.DELTA_TRADE_COSTS.ordinal) {
                return TriggerType.DELTA_TRADE_COSTS;
            }
            if(ordinal == TriggerType.DELTA_AVATAR_CHANGE.ordinal) {
                return TriggerType.DELTA_AVATAR_CHANGE;
            }
            if(ordinal == TriggerType.DELTA_AVATAR_UNLOCK.ordinal) {
                return TriggerType.DELTA_AVATAR_UNLOCK;
            }
            if(ordinal == TriggerType.DELTA_TRADE_CREATED.ordinal) {
                return TriggerType.DELTA_TRADE_CREATED;
            }
            if(ordinal == TriggerType.DELTA_TRADE_CANCELED.ordinal) {
                return TriggerType.DELTA_TRADE_CANCELED;
            }
            if(ordinal == TriggerType.DELTA_TRADE_ACCEPTED.ordinal) {
                return TriggerType.DELTA_TRADE_ACCEPTED;
            }
            if(ordinal == TriggerType.LEVEL_UP.ordinal) {
                return TriggerType.LEVEL_UP;
            }
            if(ordinal == TriggerType.DELTA_PIER.ordinal) {
                return TriggerType.DELTA_PIER;
            }
            if(ordinal == TriggerType.DELTA_ADD_ITEM.ordinal) {
                return TriggerType.DELTA_ADD_ITEM;
            }
            if(ordinal == TriggerType.DELTA_REMOVE_ITEM.ordinal) {
                return TriggerType.DELTA_REMOVE_ITEM;
            }
            if(ordinal == TriggerType.DELTA_BUY_ITEM.ordinal) {
                return TriggerType.DELTA_BUY_ITEM;
            }
            if(ordinal == TriggerType.NEW_FRIEND.ordinal) {
                return TriggerType.NEW_FRIEND;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM_ON_SHIP.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM_ON_SHIP;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM_ON_BUILDING.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM_ON_BUILDING;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM_ON_NPC.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM_ON_NPC;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM_ON_FRIEND.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND;
            }
            if(ordinal == TriggerType.DELTA_UPGRADE_BUILDING.ordinal) {
                return TriggerType.DELTA_UPGRADE_BUILDING;
            }
            if(ordinal == TriggerType.DELTA_UPGRADE_INHABITANTS.ordinal) {
                return TriggerType.DELTA_UPGRADE_INHABITANTS;
            }
            if(ordinal == TriggerType.HAS_VISITED_NPC.ordinal) {
                return TriggerType.HAS_VISITED_NPC;
            }
            if(ordinal == TriggerType.DELTA_POOL_STARTED.ordinal) {
                return TriggerType.DELTA_POOL_STARTED;
            }
            if(ordinal == TriggerType.DELTA_POOL_STOPPED.ordinal) {
                return TriggerType.DELTA_POOL_STOPPED;
            }
            if(ordinal == TriggerType.DELTA_EXPLORATION_STEP.ordinal) {
                return TriggerType.DELTA_EXPLORATION_STEP;
            }
            if(ordinal == TriggerType.DELTA_GENERIC_CURRENCY.ordinal) {
                return TriggerType.DELTA_GENERIC_CURRENCY;
            }
            if(ordinal == TriggerType.DELTA_RUBY.ordinal) {
                return TriggerType.DELTA_RUBY;
            }
            if(ordinal == TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS.ordinal) {
                return TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS;
            }
            if(ordinal == TriggerType.DELTA_VISIT_ISLAND.ordinal) {
                return TriggerType.DELTA_VISIT_ISLAND;
            }
            if(ordinal == TriggerType.BUILDING_TYPE_COUNT.ordinal) {
                return TriggerType.BUILDING_TYPE_COUNT;
            }
            if(ordinal == TriggerType.BUILDING_COUNT_BY_BLOCKING.ordinal) {
                return TriggerType.BUILDING_COUNT_BY_BLOCKING;
            }
            if(ordinal == TriggerType.IS_EXPLORING_SECTOR.ordinal) {
                return TriggerType.IS_EXPLORING_SECTOR;
            }
            // DELTA_RUBIES_CONVERTED is ordinal 130. Ordinals continue without a gap past this
            // point, even though codes skip one number here.
            if(ordinal == TriggerType.DELTA_RUBIES_CONVERTED.ordinal) {
                return TriggerType.DELTA_RUBIES_CONVERTED;
            }
            // byOrdinal(131) returns MONUMENT_PHASE_HAS_GOOD, the first constant on the plus-88
            // code rule.
            if(ordinal == TriggerType.MONUMENT_PHASE_HAS_GOOD.ordinal) {
                return TriggerType.MONUMENT_PHASE_HAS_GOOD;
            }
            if(ordinal == TriggerType.DELIVER_GOODS.ordinal) {
                return TriggerType.DELIVER_GOODS;
            }
            if(ordinal == TriggerType.DELIVER_COINS.ordinal) {
                return TriggerType.DELIVER_COINS;
            }
            if(ordinal == TriggerType.RUNNING_QUESTS_BY_FILE.ordinal) {
                return TriggerType.RUNNING_QUESTS_BY_FILE;
            }
            if(ordinal == TriggerType.DELIVER_GENERIC_CURRENCY.ordinal) {
                return TriggerType.DELIVER_GENERIC_CURRENCY;
            }
            if(ordinal == TriggerType.HAS_GUILD.ordinal) {
                return TriggerType.HAS_GUILD;
            }
            if(ordinal == TriggerType.MONUMENT_PHASE_HAS_ITEM.ordinal) {
                return TriggerType.MONUMENT_PHASE_HAS_ITEM;
            }
            if(ordinal == TriggerType.HAS_SEND_HELP_REQUEST.ordinal) {
                return TriggerType.HAS_SEND_HELP_REQUEST;
            }
            if(ordinal == TriggerType.DELTA_MAIL_ACCEPTED.ordinal) {
                return TriggerType.DELTA_MAIL_ACCEPTED;
            }
            if(ordinal == TriggerType.DELTA_MAIL_DECLINED.ordinal) {
                return TriggerType.DELTA_MAIL_DECLINED;
            }
            if(ordinal == TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER.ordinal) {
                return TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER;
            }
            if(ordinal == TriggerType.DELTA_MAIL_ACCEPTED_SENDER.ordinal) {
                return TriggerType.DELTA_MAIL_ACCEPTED_SENDER;
            }
            if(ordinal == TriggerType.DELTA_MAIL_DECLINED_RECEIVER.ordinal) {
                return TriggerType.DELTA_MAIL_DECLINED_RECEIVER;
            }
            if(ordinal == TriggerType.DELTA_MAIL_DECLINED_SENDER.ordinal) {
                return TriggerType.DELTA_MAIL_DECLINED_SENDER;
            }
            if(ordinal == TriggerType.DELTA_HAS_PATTERN.ordinal) {
                return TriggerType.DELTA_HAS_PATTERN;
            }
            if(ordinal == TriggerType.HAS_PATTERN.ordinal) {
                return TriggerType.HAS_PATTERN;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
            }
            if(ordinal == TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE.ordinal) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE;
            }
            // LEADERBORD_POSITION is matched by its ordinal, 149. Its spelling affects only byName
            // and byXMLName.
            if(ordinal == TriggerType.LEADERBORD_POSITION.ordinal) {
                return TriggerType.LEADERBORD_POSITION;
            }
            if(ordinal == TriggerType.FINAL_LEADERBORD_POSITION.ordinal) {
                return TriggerType.FINAL_LEADERBORD_POSITION;
            }
            if(ordinal == TriggerType.DELTA_SHIPTASK_START.ordinal) {
                return TriggerType.DELTA_SHIPTASK_START;
            }
            if(ordinal == TriggerType.DELTA_SHIPTASK_STOP.ordinal) {
                return TriggerType.DELTA_SHIPTASK_STOP;
            }
            if(ordinal == TriggerType.IS_TREE_LEAF_UNLOCKED.ordinal) {
                return TriggerType.IS_TREE_LEAF_UNLOCKED;
            }
            if(ordinal == TriggerType.FROM_TO_DATE.ordinal) {
                return TriggerType.FROM_TO_DATE;
            }
            if(ordinal == TriggerType.IS_UPGRADE_LEVEL.ordinal) {
                return TriggerType.IS_UPGRADE_LEVEL;
            }
            if(ordinal == TriggerType.MONUMENT_PROGRESS.ordinal) {
                return TriggerType.MONUMENT_PROGRESS;
            }
            // The last test covers ordinal 157. A call for it runs through all the earlier tests
            // first, the longest path in this method.
            if(ordinal == TriggerType.DELTA_RUBY_SPENT.ordinal) {
                return TriggerType.DELTA_RUBY_SPENT;
            }
            // Negative numbers and anything above 157 reach this throw, because ordinals cover 0
            // to 157 without gaps. The exception message carries the number passed in.
            throw new ArgumentException("No TriggerType value found for ordinal " + ordinal);
        }
        /**
         * Translate an name value to its corresponding enumeration value.
         * 
         * @param name The name which should be converted to an enumeration.
         * @return The enumeration which corresponds to the passed in name.
         */
        public static TriggerType byName(String name) {
            // String.Equals(string) compares ordinally and case-sensitively, so "unset" or "Unset"
            // does not match "UNSET". A null name throws NullReferenceException at this first
            // call, not the ArgumentException at the end.
            if(name.Equals(TriggerType.UNSET.name)) {
                return TriggerType.UNSET;
            }
            if(name.Equals(TriggerType.USER_ZOOM.name)) {
                return TriggerType.USER_ZOOM;
            }
            if(name.Equals(TriggerType.USER_SCROLL.name)) {
                return TriggerType.USER_SCROLL;
            }
            if(name.Equals(TriggerType.USER_KEY.name)) {
                return TriggerType.USER_KEY;
            }
            if(name.Equals(TriggerType.USER_BUILDING.name)) {
                return TriggerType.USER_BUILDING;
            }
            if(name.Equals(TriggerType.USER_BUTTON.name)) {
                return TriggerType.USER_BUTTON;
            }
            if(name.Equals(TriggerType.USER_ONLINE.name)) {
                return TriggerType.USER_ONLINE;
            }
            if(name.Equals(TriggerType.USER_WALLY_INACTIVE.name)) {
                return TriggerType.USER_WALLY_INACTIVE;
            }
            if(name.Equals(TriggerType.USER_WALLY_ACTIVE.name)) {
                return TriggerType.USER_WALLY_ACTIVE;
            }
            if(name.Equals(TriggerType.USER_QUEST_GIVER_CLICKED.name)) {
                return TriggerType.USER_QUEST_GIVER_CLICKED;
            }
            if(name.Equals(TriggerType.USER_SECTOR_CLICKED.name)) {
                return TriggerType.USER_SECTOR_CLICKED;
            }
            // byName("MOBILE_GUEST_ACTIVE") matches here. The wording of its key,
            // "is_mobile_guest_account_active", is unrelated, so passing the key to byName throws.
            if(name.Equals(TriggerType.MOBILE_GUEST_ACTIVE.name)) {
                return TriggerType.MOBILE_GUEST_ACTIVE;
            }
            // byName("LAST_USER_TRIGGER") returns that constant as usual. Only its key is out of
            // pattern.
            if(name.Equals(TriggerType.LAST_USER_TRIGGER.name)) {
                return TriggerType.LAST_USER_TRIGGER;
            }
            if(name.Equals(TriggerType.BUILDING_COUNT.name)) {
                return TriggerType.BUILDING_COUNT;
            }
            if(name.Equals(TriggerType.STREET_COUNT.name)) {
                return TriggerType.STREET_COUNT;
            }
            if(name.Equals(TriggerType.CITIZEN_COUNT.name)) {
                return TriggerType.CITIZEN_COUNT;
            }
            if(name.Equals(TriggerType.LEVEL.name)) {
                return TriggerType.LEVEL;
            }
            if(name.Equals(TriggerType.XP.name)) {
                return TriggerType.XP;
            }
            // byName needs "COINS" in capitals, while byXMLName needs "Coins". Neither method
            // accepts the other's form.
            if(name.Equals(TriggerType.COINS.name)) {
                return TriggerType.COINS;
            }
            if(name.Equals(TriggerType.GOODS.name)) {
                return TriggerType.GOODS;
            }
            if(name.Equals(TriggerType.TIMER.name)) {
                return TriggerType.TIMER;
            }
            if(name.Equals(TriggerType.CASH_FLOW.name)) {
                return TriggerType.CASH_FLOW;
            }
            if(name.Equals(TriggerType.DELTA_CITIZEN.name)) {
                return TriggerType.DELTA_CITIZEN;
            }
            if(name.Equals(TriggerType.DELTA_PRODUCE.name)) {
                return TriggerType.DELTA_PRODUCE;
            }
            if(name.Equals(TriggerType.EFFICIENCY_QUOTA.name)) {
                return TriggerType.EFFICIENCY_QUOTA;
            }
            if(name.Equals(TriggerType.GOODS_QUOTA.name)) {
                return TriggerType.GOODS_QUOTA;
            }
            if(name.Equals(TriggerType.GOODS_CONSUMPTION.name)) {
                return TriggerType.GOODS_CONSUMPTION;
            }
            if(name.Equals(TriggerType.UPGRADEABLE_RESIDENCES.name)) {
                return TriggerType.UPGRADEABLE_RESIDENCES;
            }
            if(name.Equals(TriggerType.RESIDENCE_COUNT_BY_LEVEL.name)) {
                return TriggerType.RESIDENCE_COUNT_BY_LEVEL;
            }
            if(name.Equals(TriggerType.SATISFIED_NEEDS.name)) {
                return TriggerType.SATISFIED_NEEDS;
            }
            if(name.Equals(TriggerType.HAS_INFLUENCE_AREA.name)) {
                return TriggerType.HAS_INFLUENCE_AREA;
            }
            if(name.Equals(TriggerType.TASK.name)) {
                return TriggerType.TASK;
            }
            if(name.Equals(TriggerType.SHIP_COUNT.name)) {
                return TriggerType.SHIP_COUNT;
            }
            if(name.Equals(TriggerType.SHIP_COUNT_BY_TASK.name)) {
                return TriggerType.SHIP_COUNT_BY_TASK;
            }
            if(name.Equals(TriggerType.SHIP_COUNT_BY_SUBTASK.name)) {
                return TriggerType.SHIP_COUNT_BY_SUBTASK;
            }
            if(name.Equals(TriggerType.SHIP_COUNT_BY_SIZE.name)) {
                return TriggerType.SHIP_COUNT_BY_SIZE;
            }
            if(name.Equals(TriggerType.ISLAND_COUNT.name)) {
                return TriggerType.ISLAND_COUNT;
            }
            if(name.Equals(TriggerType.PENDING_ISLAND_COUNT.name)) {
                return TriggerType.PENDING_ISLAND_COUNT;
            }
            if(name.Equals(TriggerType.TRANSPORT_ROUTE_COUNT.name)) {
                return TriggerType.TRANSPORT_ROUTE_COUNT;
            }
            if(name.Equals(TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT.name)) {
                return TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT;
            }
            if(name.Equals(TriggerType.UNEXPLORED_SECTOR_COUNT.name)) {
                return TriggerType.UNEXPLORED_SECTOR_COUNT;
            }
            if(name.Equals(TriggerType.SECTOR_EXPLORED.name)) {
                return TriggerType.SECTOR_EXPLORED;
            }
            if(name.Equals(TriggerType.STORAGE_CAPACITY.name)) {
                return TriggerType.STORAGE_CAPACITY;
            }
            if(name.Equals(TriggerType.CURRENT_TASKS.name)) {
                return TriggerType.CURRENT_TASKS;
            }
            if(name.Equals(TriggerType.AUTO_DELIVER_GOODS.name)) {
                return TriggerType.AUTO_DELIVER_GOODS;
            }
            if(name.Equals(TriggerType.AUTO_DELIVER_COINS.name)) {
                return TriggerType.AUTO_DELIVER_COINS;
            }
            if(name.Equals(TriggerType.HAS_ITEM.name)) {
                return TriggerType.HAS_ITEM;
            }
            if(name.Equals(TriggerType.FRIEND_COUNT.name)) {
                return TriggerType.FRIEND_COUNT;
            }
            if(name.Equals(TriggerType.HAS_NPC_FRIEND.name)) {
                return TriggerType.HAS_NPC_FRIEND;
            }
            if(name.Equals(TriggerType.APPLIED_ITEMS.name)) {
                return TriggerType.APPLIED_ITEMS;
            }
            if(name.Equals(TriggerType.APPLIED_ITEMS_ON_SHIP.name)) {
                return TriggerType.APPLIED_ITEMS_ON_SHIP;
            }
            if(name.Equals(TriggerType.APPLIED_ITEMS_ON_BUILDING.name)) {
                return TriggerType.APPLIED_ITEMS_ON_BUILDING;
            }
            if(name.Equals(TriggerType.WEEKDAY.name)) {
                return TriggerType.WEEKDAY;
            }
            if(name.Equals(TriggerType.HOUR.name)) {
                return TriggerType.HOUR;
            }
            if(name.Equals(TriggerType.HAS_AVATAR.name)) {
                return TriggerType.HAS_AVATAR;
            }
            if(name.Equals(TriggerType.HAS_UPGRADE_LEVEL.name)) {
                return TriggerType.HAS_UPGRADE_LEVEL;
            }
            if(name.Equals(TriggerType.HAS_FERTILITY.name)) {
                return TriggerType.HAS_FERTILITY;
            }
            if(name.Equals(TriggerType.HAS_FERTILITY_ON_PENDING.name)) {
                return TriggerType.HAS_FERTILITY_ON_PENDING;
            }
            if(name.Equals(TriggerType.HAS_ISLAND_SIZE.name)) {
                return TriggerType.HAS_ISLAND_SIZE;
            }
            if(name.Equals(TriggerType.HAS_MISSING_FIELDS.name)) {
                return TriggerType.HAS_MISSING_FIELDS;
            }
            if(name.Equals(TriggerType.HAS_DEPOSIT.name)) {
                return TriggerType.HAS_DEPOSIT;
            }
            if(name.Equals(TriggerType.IS_ISLAND_TYPE.name)) {
                return TriggerType.IS_ISLAND_TYPE;
            }
            if(name.Equals(TriggerType.IS_STARTING_ISLAND.name)) {
                return TriggerType.IS_STARTING_ISLAND;
            }
            if(name.Equals(TriggerType.IS_SHOP_ISLAND.name)) {
                return TriggerType.IS_SHOP_ISLAND;
            }
            if(name.Equals(TriggerType.IS_COLONY_ISLAND.name)) {
                return TriggerType.IS_COLONY_ISLAND;
            }
            if(name.Equals(TriggerType.HAS_ADVENTURE_RUNNING.name)) {
                return TriggerType.HAS_ADVENTURE_RUNNING;
            }
            if(name.Equals(TriggerType.HAS_PERMANENT_TRANSFER_ROUTE.name)) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE;
            }
            if(name.Equals(TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.name)) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;
            }
            if(name.Equals(TriggerType.RUNNING_POOL_BY_FILE.name)) {
                return TriggerType.RUNNING_POOL_BY_FILE;
            }
            if(name.Equals(TriggerType.RUNNING_POOL_BY_GROUP.name)) {
                return TriggerType.RUNNING_POOL_BY_GROUP;
            }
            if(name.Equals(TriggerType.RUNNING_POOL_BY_NAME.name)) {
                return TriggerType.RUNNING_POOL_BY_NAME;
            }
            if(name.Equals(TriggerType.RUNNING_POOL.name)) {
                return TriggerType.RUNNING_POOL;
            }
            if(name.Equals(TriggerType.GENERIC_CURRENCY.name)) {
                return TriggerType.GENERIC_CURRENCY;
            }
            if(name.Equals(TriggerType.CITIZEN_AND_ABOVE_COUNT.name)) {
                return TriggerType.CITIZEN_AND_ABOVE_COUNT;
            }
            if(name.Equals(TriggerType.EXPLORATION_SPOT_PROGRESS.name)) {
                return TriggerType.EXPLORATION_SPOT_PROGRESS;
            }
            if(name.Equals(TriggerType.ACHIEVEMENT.name)) {
                return TriggerType.ACHIEVEMENT;
            }
            if(name.Equals(TriggerType.HAS_ACHIEVEMENT.name)) {
                return TriggerType.HAS_ACHIEVEMENT;
            }
            if(name.Equals(TriggerType.TIME_OF_EVENT.name)) {
                return TriggerType.TIME_OF_EVENT;
            }
            if(name.Equals(TriggerType.REMAINING_TIME_OF_EVENT.name)) {
                return TriggerType.REMAINING_TIME_OF_EVENT;
            }
            if(name.Equals(TriggerType.TIME_SESSION.name)) {
                return TriggerType.TIME_SESSION;
            }
            if(name.Equals(TriggerType.TIME_ONLINE.name)) {
                return TriggerType.TIME_ONLINE;
            }
            if(name.Equals(TriggerType.TIME_ZONE.name)) {
                return TriggerType.TIME_ZONE;
            }
            if(name.Equals(TriggerType.NEW_BUILDING.name)) {
                return TriggerType.NEW_BUILDING;
            }
            if(name.Equals(TriggerType.DELETE_BUILDING.name)) {
                return TriggerType.DELETE_BUILDING;
            }
            if(name.Equals(TriggerType.NEW_STREET.name)) {
                return TriggerType.NEW_STREET;
            }
            if(name.Equals(TriggerType.DELTA_ACHIEVEMENT.name)) {
                return TriggerType.DELTA_ACHIEVEMENT;
            }
            if(name.Equals(TriggerType.DELTA_SHIP.name)) {
                return TriggerType.DELTA_SHIP;
            }
            // byName("DELTA_ISLAND") matches here in singular form, while byXMLName requires the
            // plural "delta_islands".
            if(name.Equals(TriggerType.DELTA_ISLAND.name)) {
                return TriggerType.DELTA_ISLAND;
            }
            if(name.Equals(TriggerType.DELTA_PENDING_ISLAND.name)) {
                return TriggerType.DELTA_PENDING_ISLAND;
            }
            if(name.Equals(TriggerType.DELTA_TASK_START.name)) {
                return TriggerType.DELTA_TASK_START;
            }
            if(name.Equals(TriggerType.DELTA_TASK_STOP.name)) {
                return TriggerType.DELTA_TASK_STOP;
            }
            if(name.Equals(TriggerType.DELTA_SECTOR.name)) {
                return TriggerType.DELTA_SECTOR;
            }
            if(name.Equals(TriggerType.TOGGLE_PRODUCTION.name)) {
                return TriggerType.TOGGLE_PRODUCTION;
            }
            if(name.Equals(TriggerType.TOGGLE_CONSUMPTION.name)) {
                return TriggerType.TOGGLE_CONSUMPTION;
            }
            // byName("STORAGE_CAPACITY_CHANGED") matches here. byName("STORAGE_CAPACITY") matched
            // an earlier test and returned the different constant STORAGE_CAPACITY, so the two
            // never collide.
            if(name.Equals(TriggerType.STORAGE_CAPACITY_CHANGED.name)) {
                return TriggerType.STORAGE_CAPACITY_CHANGED;
            }
            if(name.Equals(TriggerType.DELTA_GOODS_LOADED.name)) {
                return TriggerType.DELTA_GOODS_LOADED;
            }
            if(name.Equals(TriggerType.DELTA_GOODS_UNLOADED.name)) {
                return TriggerType.DELTA_GOODS_UNLOADED;
            }
            if(name.Equals(TriggerType.DELTA_GOODS_SOLD.name)) {
                return TriggerType.DELTA_GOODS_SOLD;
            }
            if(name.Equals(TriggerType.DELTA_GOODS_BOUGHT.name)) {
                return TriggerType.DELTA_GOODS_BOUGHT;
            }
            if(name.Equals(TriggerType.DELTA_TRADE_INCOME.name)) {
                return TriggerType.DELTA_TRADE_INCOME;
            }
            if(name.Equals(TriggerType.DELTA_TRADE_COSTS.name)) {
                return TriggerType.DELTA_TRADE_COSTS;
            }
            if(name.Equals(TriggerType.DELTA_AVATAR_CHANGE.name)) {
                return TriggerType.DELTA_AVATAR_CHANGE;
            }
            if(name.Equals(TriggerType.DELTA_AVATAR_UNLOCK.name)) {
                return TriggerType.DELTA_AVATAR_UNLOCK;
            }
            if(name.Equals(TriggerType.DELTA_TRADE_CREATED.name)) {
                return TriggerType.DELTA_TRADE_CREATED;
            }
            if(name.Equals(TriggerType.DELTA_TRADE_CANCELED.name)) {
                return TriggerType.DELTA_TRADE_CANCELED;
            }
            if(name.Equals(TriggerType.DELTA_TRADE_ACCEPTED.name)) {
                return TriggerType.DELTA_TRADE_ACCEPTED;
            }
            if(name.Equals(TriggerType.LEVEL_UP.name)) {
                return TriggerType.LEVEL_UP;
            }
            if(name.Equals(TriggerType.DELTA_PIER.name)) {
                return TriggerType.DELTA_PIER;
            }
            if(name.Equals(TriggerType.DELTA_ADD_ITEM.name)) {
                return TriggerType.DELTA_ADD_ITEM;
            }
            if(name.Equals(TriggerType.DELTA_REMOVE_ITEM.name)) {
                return TriggerType.DELTA_REMOVE_ITEM;
            }
            if(name.Equals(TriggerType.DELTA_BUY_ITEM.name)) {
                return TriggerType.DELTA_BUY_ITEM;
            }
            if(name.Equals(TriggerType.NEW_FRIEND.name)) {
                return TriggerType.NEW_FRIEND;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM.name)) {
                return TriggerType.DELTA_APPLY_ITEM;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM_ON_SHIP.name)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_SHIP;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM_ON_BUILDING.name)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_BUILDING;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM_ON_NPC.name)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_NPC;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM_ON_FRIEND.name)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND;
            }
            if(name.Equals(TriggerType.DELTA_UPGRADE_BUILDING.name)) {
                return TriggerType.DELTA_UPGRADE_BUILDING;
            }
            if(name.Equals(TriggerType.DELTA_UPGRADE_INHABITANTS.name)) {
                return TriggerType.DELTA_UPGRADE_INHABITANTS;
            }
            if(name.Equals(TriggerType.HAS_VISITED_NPC.name)) {
                return TriggerType.HAS_VISITED_NPC;
            }
            if(name.Equals(TriggerType.DELTA_POOL_STARTED.name)) {
                return TriggerType.DELTA_POOL_STARTED;
            }
            if(name.Equals(TriggerType.DELTA_POOL_STOPPED.name)) {
                return TriggerType.DELTA_POOL_STOPPED;
            }
            if(name.Equals(TriggerType.DELTA_EXPLORATION_STEP.name)) {
                return TriggerType.DELTA_EXPLORATION_STEP;
            }
            if(name.Equals(TriggerType.DELTA_GENERIC_CURRENCY.name)) {
                return TriggerType.DELTA_GENERIC_CURRENCY;
            }
            if(name.Equals(TriggerType.DELTA_RUBY.name)) {
                return TriggerType.DELTA_RUBY;
            }
            if(name.Equals(TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS.name)) {
                return TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS;
            }
            if(name.Equals(TriggerType.DELTA_VISIT_ISLAND.name)) {
                return TriggerType.DELTA_VISIT_ISLAND;
            }
            if(name.Equals(TriggerType.BUILDING_TYPE_COUNT.name)) {
                return TriggerType.BUILDING_TYPE_COUNT;
            }
            if(name.Equals(TriggerType.BUILDING_COUNT_BY_BLOCKING.name)) {
                return TriggerType.BUILDING_COUNT_BY_BLOCKING;
            }
            if(name.Equals(TriggerType.IS_EXPLORING_SECTOR.name)) {
                return TriggerType.IS_EXPLORING_SECTOR;
            }
            if(name.Equals(TriggerType.DELTA_RUBIES_CONVERTED.name)) {
                return TriggerType.DELTA_RUBIES_CONVERTED;
            }
            if(name.Equals(TriggerType.MONUMENT_PHASE_HAS_GOOD.name)) {
                return TriggerType.MONUMENT_PHASE_HAS_GOOD;
            }
            if(name.Equals(TriggerType.DELIVER_GOODS.name)) {
                return TriggerType.DELIVER_GOODS;
            }
            if(name.Equals(TriggerType.DELIVER_COINS.name)) {
                return TriggerType.DELIVER_COINS;
            }
            if(name.Equals(TriggerType.RUNNING_QUESTS_BY_FILE.name)) {
                return TriggerType.RUNNING_QUESTS_BY_FILE;
            }
            if(name.Equals(TriggerType.DELIVER_GENERIC_CURRENCY.name)) {
                return TriggerType.DELIVER_GENERIC_CURRENCY;
            }
            if(name.Equals(TriggerType.HAS_GUILD.name)) {
                return TriggerType.HAS_GUILD;
            }
            if(name.Equals(TriggerType.MONUMENT_PHASE_HAS_ITEM.name)) {
                return TriggerType.MONUMENT_PHASE_HAS_ITEM;
            }
            if(name.Equals(TriggerType.HAS_SEND_HELP_REQUEST.name)) {
                return TriggerType.HAS_SEND_HELP_REQUEST;
            }
            if(name.Equals(TriggerType.DELTA_MAIL_ACCEPTED.name)) {
                return TriggerType.DELTA_MAIL_ACCEPTED;
            }
            if(name.Equals(TriggerType.DELTA_MAIL_DECLINED.name)) {
                return TriggerType.DELTA_MAIL_DECLINED;
            }
            if(name.Equals(TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER.name)) {
                return TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER;
            }
            if(name.Equals(TriggerType.DELTA_MAIL_ACCEPTED_SENDER.name)) {
                return TriggerType.DELTA_MAIL_ACCEPTED_SENDER;
            }
            if(name.Equals(TriggerType.DELTA_MAIL_DECLINED_RECEIVER.name)) {
                return TriggerType.DELTA_MAIL_DECLINED_RECEIVER;
            }
            if(name.Equals(TriggerType.DELTA_MAIL_DECLINED_SENDER.name)) {
                return TriggerType.DELTA_MAIL_DECLINED_SENDER;
            }
            if(name.Equals(TriggerType.DELTA_HAS_PATTERN.name)) {
                return TriggerType.DELTA_HAS_PATTERN;
            }
            if(name.Equals(TriggerType.HAS_PATTERN.name)) {
                return TriggerType.HAS_PATTERN;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT.name)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
            }
            if(name.Equals(TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE.name)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE;
            }
            // Only the misspelled "LEADERBORD_POSITION" matches. byName("LEADERBOARD_POSITION")
            // passes every test and throws.
            if(name.Equals(TriggerType.LEADERBORD_POSITION.name)) {
                return TriggerType.LEADERBORD_POSITION;
            }
            if(name.Equals(TriggerType.FINAL_LEADERBORD_POSITION.name)) {
                return TriggerType.FINAL_LEADERBORD_POSITION;
            }
            if(name.Equals(TriggerType.DELTA_SHIPTASK_START.name)) {
                return TriggerType.DELTA_SHIPTASK_START;
            }
            if(name.Equals(TriggerType.DELTA_SHIPTASK_STOP.name)) {
                return TriggerType.DELTA_SHIPTASK_STOP;
            }
            if(name.Equals(TriggerType.IS_TREE_LEAF_UNLOCKED.name)) {
                return TriggerType.IS_TREE_LEAF_UNLOCKED;
            }
            if(name.Equals(TriggerType.FROM_TO_DATE.name)) {
                return TriggerType.FROM_TO_DATE;
            }
            if(name.Equals(TriggerType.IS_UPGRADE_LEVEL.name)) {
                return TriggerType.IS_UPGRADE_LEVEL;
            }
            if(name.Equals(TriggerType.MONUMENT_PROGRESS.name)) {
                return TriggerType.MONUMENT_PROGRESS;
            }
            // "DELTA_RUBY_SPENT" is the last name tested, so it needs the most comparisons. A name
            // that matches nothing also runs through every test before throwing.
            if(name.Equals(TriggerType.DELTA_RUBY_SPENT.name)) {
                return TriggerType.DELTA_RUBY_SPENT;
            }
            // This throw is reached for any string that equals no constant name exactly, including
            // lowercase or padded versions of valid names. The message echoes the input.
            throw new ArgumentException("No TriggerType value found for name " + name);
        }
        /**
         * Translate an hash-value to its corresponding enumeration value.
         * 
         * @param HashValue The HashValue which should be converted to an enumeration.
         * @return The enumeration which corresponds to the passed in HashValue.
         */
        public static TriggerType byHashValue(int hashValue) {
            // Codes are tested in declaration order, which is also increasing code order.
            // byHashValue(0) returns UNSET at this first test, and each later code needs one more
            // comparison than the constant's ordinal.
            if(hashValue == TriggerType.UNSET.hashValue) {
                return TriggerType.UNSET;
            }
            if(hashValue == TriggerType.USER_ZOOM.hashValue) {
                return TriggerType.USER_ZOOM;
            }
            if(hashValue == TriggerType.USER_SCROLL.hashValue) {
                return TriggerType.USER_SCROLL;
            }
            if(hashValue == TriggerType.USER_KEY.hashValue) {
                return TriggerType.USER_KEY;
            }
            if(hashValue == TriggerType.USER_BUILDING.hashValue) {
                return TriggerType.USER_BUILDING;
            }
            if(hashValue == TriggerType.USER_BUTTON.hashValue) {
                return TriggerType.USER_BUTTON;
            }
            if(hashValue == TriggerType.USER_ONLINE.hashValue) {
                return TriggerType.USER_ONLINE;
            }
            if(hashValue == TriggerType.USER_WALLY_INACTIVE.hashValue) {
                return TriggerType.USER_WALLY_INACTIVE;
            }
            if(hashValue == TriggerType.USER_WALLY_ACTIVE.hashValue) {
                return TriggerType.USER_WALLY_ACTIVE;
            }
            if(hashValue == TriggerType.USER_QUEST_GIVER_CLICKED.hashValue) {
                return TriggerType.USER_QUEST_GIVER_CLICKED;
            }
            if(hashValue == TriggerType.USER_SECTOR_CLICKED.hashValue) {
                return TriggerType.USER_SECTOR_CLICKED;
            }
            // byHashValue(40) ends here. A code from 11 to 39 fails this test and every later one,
            // because all remaining codes are 99 or higher, so it reaches the throw at the end.
            if(hashValue == TriggerType.MOBILE_GUEST_ACTIVE.hashValue) {
                return TriggerType.MOBILE_GUEST_ACTIVE;
            }
            // byHashValue(99) returns LAST_USER_TRIGGER. Codes 41 to 98 fail this test and every
            // later one, and end in the ArgumentException.
            if(hashValue == TriggerType.LAST_USER_TRIGGER.hashValue) {
                return TriggerType.LAST_USER_TRIGGER;
            }
            // byHashValue(100) returns BUILDING_COUNT. From here the code is the ordinal plus 87,
            // so byHashValue(101) returns STREET_COUNT, ordinal 14.
            if(hashValue == TriggerType.BUILDING_COUNT.hashValue) {
                return TriggerType.BUILDING_COUNT;
            }
            if(hashValue == TriggerType.STREET_COUNT.hashValue) {
                return TriggerType.STREET_COUNT;
            }
            if(hashValue == TriggerType.CITIZEN_COUNT.hashValue) {
                return TriggerType.CITIZEN_COUNT;
            }
            if(hashValue == TriggerType.LEVEL.hashValue) {
                return TriggerType.LEVEL;
            }
            if(hashValue == TriggerType.XP.hashValue) {
                return TriggerType.XP;
            }
            // byHashValue(105) returns COINS. 105 minus 87 gives its ordinal, 18.
            if(hashValue == TriggerType.COINS.hashValue) {
                return TriggerType.COINS;
            }
            if(hashValue == TriggerType.GOODS.hashValue) {
                return TriggerType.GOODS;
            }
            if(hashValue == TriggerType.TIMER.hashValue) {
                return TriggerType.TIMER;
            }
            if(hashValue == TriggerType.CASH_FLOW.hashValue) {
                return TriggerType.CASH_FLOW;
            }
            if(hashValue == TriggerType.DELTA_CITIZEN.hashValue) {
                return TriggerType.DELTA_CITIZEN;
            }
            if(hashValue == TriggerType.DELTA_PRODUCE.hashValue) {
                return TriggerType.DELTA_PRODUCE;
            }
            if(hashValue == TriggerType.EFFICIENCY_QUOTA.hashValue) {
                return TriggerType.EFFICIENCY_QUOTA;
            }
            if(hashValue == TriggerType.GOODS_QUOTA.hashValue) {
                return TriggerType.GOODS_QUOTA;
            }
            if(hashValue == TriggerType.GOODS_CONSUMPTION.hashValue) {
                return TriggerType.GOODS_CONSUMPTION;
            }
            if(hashValue == TriggerType.UPGRADEABLE_RESIDENCES.hashValue) {
                return TriggerType.UPGRADEABLE_RESIDENCES;
            }
            if(hashValue == TriggerType.RESIDENCE_COUNT_BY_LEVEL.hashValue) {
                return TriggerType.RESIDENCE_COUNT_BY_LEVEL;
            }
            if(hashValue == TriggerType.SATISFIED_NEEDS.hashValue) {
                return TriggerType.SATISFIED_NEEDS;
            }
            if(hashValue == TriggerType.HAS_INFLUENCE_AREA.hashValue) {
                return TriggerType.HAS_INFLUENCE_AREA;
            }
            if(hashValue == TriggerType.TASK.hashValue) {
                return TriggerType.TASK;
            }
            if(hashValue == TriggerType.SHIP_COUNT.hashValue) {
                return TriggerType.SHIP_COUNT;
            }
            if(hashValue == TriggerType.SHIP_COUNT_BY_TASK.hashValue) {
                return TriggerType.SHIP_COUNT_BY_TASK;
            }
            if(hashValue == TriggerType.SHIP_COUNT_BY_SUBTASK.hashValue) {
                return TriggerType.SHIP_COUNT_BY_SUBTASK;
            }
            if(hashValue == TriggerType.SHIP_COUNT_BY_SIZE.hashValue) {
                return TriggerType.SHIP_COUNT_BY_SIZE;
            }
            if(hashValue == TriggerType.ISLAND_COUNT.hashValue) {
                return TriggerType.ISLAND_COUNT;
            }
            if(hashValue == TriggerType.PENDING_ISLAND_COUNT.hashValue) {
                return TriggerType.PENDING_ISLAND_COUNT;
            }
            if(hashValue == TriggerType.TRANSPORT_ROUTE_COUNT.hashValue) {
                return TriggerType.TRANSPORT_ROUTE_COUNT;
            }
            if(hashValue == TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT.hashValue) {
                return TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT;
            }
            if(hashValue == TriggerType.UNEXPLORED_SECTOR_COUNT.hashValue) {
                return TriggerType.UNEXPLORED_SECTOR_COUNT;
            }
            if(hashValue == TriggerType.SECTOR_EXPLORED.hashValue) {
                return TriggerType.SECTOR_EXPLORED;
            }
            if(hashValue == TriggerType.STORAGE_CAPACITY.hashValue) {
                return TriggerType.STORAGE_CAPACITY;
            }
            if(hashValue == TriggerType.CURRENT_TASKS.hashValue) {
                return TriggerType.CURRENT_TASKS;
            }
            if(hashValue == TriggerType.AUTO_DELIVER_GOODS.hashValue) {
                return TriggerType.AUTO_DELIVER_GOODS;
            }
            if(hashValue == TriggerType.AUTO_DELIVER_COINS.hashValue) {
                return TriggerType.AUTO_DELIVER_COINS;
            }
            if(hashValue == TriggerType.HAS_ITEM.hashValue) {
                return TriggerType.HAS_ITEM;
            }
            if(hashValue == TriggerType.FRIEND_COUNT.hashValue) {
                return TriggerType.FRIEND_COUNT;
            }
            if(hashValue == TriggerType.HAS_NPC_FRIEND.hashValue) {
                return TriggerType.HAS_NPC_FRIEND;
            }
            if(hashValue == TriggerType.APPLIED_ITEMS.hashValue) {
                return TriggerType.APPLIED_ITEMS;
            }
            if(hashValue == TriggerType.APPLIED_ITEMS_ON_SHIP.hashValue) {
                return TriggerType.APPLIED_ITEMS_ON_SHIP;
            }
            if(hashValue == TriggerType.APPLIED_ITEMS_ON_BUILDING.hashValue) {
                return TriggerType.APPLIED_ITEMS_ON_BUILDING;
            }
            if(hashValue == TriggerType.WEEKDAY.hashValue) {
                return TriggerType.WEEKDAY;
            }
            if(hashValue == TriggerType.HOUR.hashValue) {
                return TriggerType.HOUR;
            }
            if(hashValue == TriggerType.HAS_AVATAR.hashValue) {
                return TriggerType.HAS_AVATAR;
            }
            if(hashValue == TriggerType.HAS_UPGRADE_LEVEL.hashValue) {
                return TriggerType.HAS_UPGRADE_LEVEL;
            }
            if(hashValue == TriggerType.HAS_FERTILITY.hashValue) {
                return TriggerType.HAS_FERTILITY;
            }
            if(hashValue == TriggerType.HAS_FERTILITY_ON_PENDING.hashValue) {
                return TriggerType.HAS_FERTILITY_ON_PENDING;
            }
            if(hashValue == TriggerType.HAS_ISLAND_SIZE.hashValue) {
                return TriggerType.HAS_ISLAND_SIZE;
            }
            if(hashValue == TriggerType.HAS_MISSING_FIELDS.hashValue) {
                return TriggerType.HAS_MISSING_FIELDS;
            }
            if(hashValue == TriggerType.HAS_DEPOSIT.hashValue) {
                return TriggerType.HAS_DEPOSIT;
            }
            if(hashValue == TriggerType.IS_ISLAND_TYPE.hashValue) {
                return TriggerType.IS_ISLAND_TYPE;
            }
            if(hashValue == TriggerType.IS_STARTING_ISLAND.hashValue) {
                return TriggerType.IS_STARTING_ISLAND;
            }
            if(hashValue == TriggerType.IS_SHOP_ISLAND.hashValue) {
                return TriggerType.IS_SHOP_ISLAND;
            }
            if(hashValue == TriggerType.IS_COLONY_ISLAND.hashValue) {
                return TriggerType.IS_COLONY_ISLAND;
            }
            if(hashValue == TriggerType.HAS_ADVENTURE_RUNNING.hashValue) {
                return TriggerType.HAS_ADVENTURE_RUNNING;
            }
            if(hashValue == TriggerType.HAS_PERMANENT_TRANSFER_ROUTE.hashValue) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE;
            }
            if(hashValue == TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.hashValue) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;
            }
            if(hashValue == TriggerType.RUNNING_POOL_BY_FILE.hashValue) {
                return TriggerType.RUNNING_POOL_BY_FILE;
            }
            if(hashValue == TriggerType.RUNNING_POOL_BY_GROUP.hashValue) {
                return TriggerType.RUNNING_POOL_BY_GROUP;
            }
            if(hashValue == TriggerType.RUNNING_POOL_BY_NAME.hashValue) {
                return TriggerType.RUNNING_POOL_BY_NAME;
            }
            if(hashValue == TriggerType.RUNNING_POOL.hashValue) {
                return TriggerType.RUNNING_POOL;
            }
            if(hashValue == TriggerType.GENERIC_CURRENCY.hashValue) {
                return TriggerType.GENERIC_CURRENCY;
            }
            if(hashValue == TriggerType.CITIZEN_AND_ABOVE_COUNT.hashValue) {
                return TriggerType.CITIZEN_AND_ABOVE_COUNT;
            }
            if(hashValue == TriggerType.EXPLORATION_SPOT_PROGRESS.hashValue) {
                return TriggerType.EXPLORATION_SPOT_PROGRESS;
            }
            if(hashValue == TriggerType.ACHIEVEMENT.hashValue) {
                return TriggerType.ACHIEVEMENT;
            }
            if(hashValue == TriggerType.HAS_ACHIEVEMENT.hashValue) {
                return TriggerType.HAS_ACHIEVEMENT;
            }
            if(hashValue == TriggerType.TIME_OF_EVENT.hashValue) {
                return TriggerType.TIME_OF_EVENT;
            }
            if(hashValue == TriggerType.REMAINING_TIME_OF_EVENT.hashValue) {
                return TriggerType.REMAINING_TIME_OF_EVENT;
            }
            if(hashValue == TriggerType.TIME_SESSION.hashValue) {
                return TriggerType.TIME_SESSION;
            }
            if(hashValue == TriggerType.TIME_ONLINE.hashValue) {
                return TriggerType.TIME_ONLINE;
            }
            if(hashValue == TriggerType.TIME_ZONE.hashValue) {
                return TriggerType.TIME_ZONE;
            }
            if(hashValue == TriggerType.NEW_BUILDING.hashValue) {
                return TriggerType.NEW_BUILDING;
            }
            if(hashValue == TriggerType.DELETE_BUILDING.hashValue) {
                return TriggerType.DELETE_BUILDING;
            }
            if(hashValue == TriggerType.NEW_STREET.hashValue) {
                return TriggerType.NEW_STREET;
            }
            if(hashValue == TriggerType.DELTA_ACHIEVEMENT.hashValue) {
                return TriggerType.DELTA_ACHIEVEMENT;
            }
            if(hashValue == TriggerType.DELTA_SHIP.hashValue) {
                return TriggerType.DELTA_SHIP;
            }
            // byHashValue(174) returns DELTA_ISLAND, the code of ordinal 87 plus 87.
            if(hashValue == TriggerType.DELTA_ISLAND.hashValue) {
                return TriggerType.DELTA_ISLAND;
            }
            if(hashValue == TriggerType.DELTA_PENDING_ISLAND.hashValue) {
                return TriggerType.DELTA_PENDING_ISLAND;
            }
            if(hashValue == TriggerType.DELTA_TASK_START.hashValue) {
                return TriggerType.DELTA_TASK_START;
            }
            if(hashValue == TriggerType.DELTA_TASK_STOP.hashValue) {
                return TriggerType.DELTA_TASK_STOP;
            }
            if(hashValue == TriggerType.DELTA_SECTOR.hashValue) {
                return TriggerType.DELTA_SECTOR;
            }
            if(hashValue == TriggerType.TOGGLE_PRODUCTION.hashValue) {
                return TriggerType.TOGGLE_PRODUCTION;
            }
            if(hashValue == TriggerType.TOGGLE_CONSUMPTION.hashValue) {
                return TriggerType.TOGGLE_CONSUMPTION;
            }
            if(hashValue == TriggerType.STORAGE_CAPACITY_CHANGED.hashValue) {
                return TriggerType.STORAGE_CAPACITY_CHANGED;
            }
            if(hashValue == TriggerType.DELTA_GOODS_LOADED.hashValue) {
                return TriggerType.DELTA_GOODS_LOADED;
            }
            if(hashValue == TriggerType.DELTA_GOODS_UNLOADED.hashValue) {
                return TriggerType.DELTA_GOODS_UNLOADED;
            }
            if(hashValue == TriggerType.DELTA_GOODS_SOLD.hashValue) {
                return TriggerType.DELTA_GOODS_SOLD;
            }
            if(hashValue == TriggerType.DELTA_GOODS_BOUGHT.hashValue) {
                return TriggerType.DELTA_GOODS_BOUGHT;
            }
            // byHashValue(186) returns DELTA_TRADE_INCOME. The same constant is byOrdinal(99),
            // since 99 plus 87 is 186.
            if(hashValue == TriggerType.DELTA_TRADE_INCOME.hashValue) {
                return TriggerType.DELTA_TRADE_INCOME;
            }
            if(hashValue == TriggerType.DELTA_TRADE_COSTS.hashValue) {
                return TriggerType.DELTA_TRADE_COSTS;
            }
            if(hashValue == TriggerType.DELTA_AVATAR_CHANGE.hashValue) {
                return TriggerType.DELTA_AVATAR_CHANGE;
            }
            if(hashValue == TriggerType.DELTA_AVATAR_UNLOCK.hashValue) {
                return TriggerType.DELTA_AVATAR_UNLOCK;
            }
            if(hashValue == TriggerType.DELTA_TRADE_CREATED.hashValue) {
                return TriggerType.DELTA_TRADE_CREATED;
            }
            if(hashValue == TriggerType.DELTA_TRADE_CANCELED.hashValue) {
                return TriggerType.DELTA_TRADE_CANCELED;
            }
            if(hashValue == TriggerType.DELTA_TRADE_ACCEPTED.hashValue) {
                return TriggerType.DELTA_TRADE_ACCEPTED;
            }
            if(hashValue == TriggerType.LEVEL_UP.hashValue) {
                return TriggerType.LEVEL_UP;
            }
            if(hashValue == TriggerType.DELTA_PIER.hashValue) {
                return TriggerType.DELTA_PIER;
            }
            if(hashValue == TriggerType.DELTA_ADD_ITEM.hashValue) {
                return TriggerType.DELTA_ADD_ITEM;
            }
            if(hashValue == TriggerType.DELTA_REMOVE_ITEM.hashValue) {
                return TriggerType.DELTA_REMOVE_ITEM;
            }
            if(hashValue == TriggerType.DELTA_BUY_ITEM.hashValue) {
                return TriggerType.DELTA_BUY_ITEM;
            }
            if(hashValue == TriggerType.NEW_FRIEND.hashValue) {
                return TriggerType.NEW_FRIEND;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM_ON_SHIP.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM_ON_SHIP;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM_ON_BUILDING.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM_ON_BUILDING;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM_ON_NPC.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM_ON_NPC;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM_ON_FRIEND.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND;
            }
            if(hashValue == TriggerType.DELTA_UPGRADE_BUILDING.hashValue) {
                return TriggerType.DELTA_UPGRADE_BUILDING;
            }
            if(hashValue == TriggerType.DELTA_UPGRADE_INHABITANTS.hashValue) {
                return TriggerType.DELTA_UPGRADE_INHABITANTS;
            }
            if(hashValue == TriggerType.HAS_VISITED_NPC.hashValue) {
                return TriggerType.HAS_VISITED_NPC;
            }
            if(hashValue == TriggerType.DELTA_POOL_STARTED.hashValue) {
                return TriggerType.DELTA_POOL_STARTED;
            }
            if(hashValue == TriggerType.DELTA_POOL_STOPPED.hashValue) {
                return TriggerType.DELTA_POOL_STOPPED;
            }
            if(hashValue == TriggerType.DELTA_EXPLORATION_STEP.hashValue) {
                return TriggerType.DELTA_EXPLORATION_STEP;
            }
            if(hashValue == TriggerType.DELTA_GENERIC_CURRENCY.hashValue) {
                return TriggerType.DELTA_GENERIC_CURRENCY;
            }
            if(hashValue == TriggerType.DELTA_RUBY.hashValue) {
                return TriggerType.DELTA_RUBY;
            }
            if(hashValue == TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS.hashValue) {
                return TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS;
            }
            if(hashValue == TriggerType.DELTA_VISIT_ISLAND.hashValue) {
                return TriggerType.DELTA_VISIT_ISLAND;
            }
            if(hashValue == TriggerType.BUILDING_TYPE_COUNT.hashValue) {
                return TriggerType.BUILDING_TYPE_COUNT;
            }
            if(hashValue == TriggerType.BUILDING_COUNT_BY_BLOCKING.hashValue) {
                return TriggerType.BUILDING_COUNT_BY_BLOCKING;
            }
            if(hashValue == TriggerType.IS_EXPLORING_SECTOR.hashValue) {
                return TriggerType.IS_EXPLORING_SECTOR;
            }
            // byHashValue(217) returns DELTA_RUBIES_CONVERTED, the last code on the plus-87 rule
            // (130 plus 87).
            if(hashValue == TriggerType.DELTA_RUBIES_CONVERTED.hashValue) {
                return TriggerType.DELTA_RUBIES_CONVERTED;
            }
            // byHashValue(219) returns MONUMENT_PHASE_HAS_GOOD. No constant has code 218, so 218
            // fails this and every remaining test and throws.
            if(hashValue == TriggerType.MONUMENT_PHASE_HAS_GOOD.hashValue) {
                return TriggerType.MONUMENT_PHASE_HAS_GOOD;
            }
            if(hashValue == TriggerType.DELIVER_GOODS.hashValue) {
                return TriggerType.DELIVER_GOODS;
            }
            if(hashValue == TriggerType.DELIVER_COINS.hashValue) {
                return TriggerType.DELIVER_COINS;
            }
            if(hashValue == TriggerType.RUNNING_QUESTS_BY_FILE.hashValue) {
                return TriggerType.RUNNING_QUESTS_BY_FILE;
            }
            if(hashValue == TriggerType.DELIVER_GENERIC_CURRENCY.hashValue) {
                return TriggerType.DELIVER_GENERIC_CURRENCY;
            }
            if(hashValue == TriggerType.HAS_GUILD.hashValue) {
                return TriggerType.HAS_GUILD;
            }
            if(hashValue == TriggerType.MONUMENT_PHASE_HAS_ITEM.hashValue) {
                return TriggerType.MONUMENT_PHASE_HAS_ITEM;
            }
            if(hashValue == TriggerType.HAS_SEND_HELP_REQUEST.hashValue) {
                return TriggerType.HAS_SEND_HELP_REQUEST;
            }
            if(hashValue == TriggerType.DELTA_MAIL_ACCEPTED.hashValue) {
                return TriggerType.DELTA_MAIL_ACCEPTED;
            }
            if(hashValue == TriggerType.DELTA_MAIL_DECLINED.hashValue) {
                return TriggerType.DELTA_MAIL_DECLINED;
            }
            if(hashValue == TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER.hashValue) {
                return TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER;
            }
            if(hashValue == TriggerType.DELTA_MAIL_ACCEPTED_SENDER.hashValue) {
                return TriggerType.DELTA_MAIL_ACCEPTED_SENDER;
            }
            if(hashValue == TriggerType.DELTA_MAIL_DECLINED_RECEIVER.hashValue) {
                return TriggerType.DELTA_MAIL_DECLINED_RECEIVER;
            }
            if(hashValue == TriggerType.DELTA_MAIL_DECLINED_SENDER.hashValue) {
                return TriggerType.DELTA_MAIL_DECLINED_SENDER;
            }
            if(hashValue == TriggerType.DELTA_HAS_PATTERN.hashValue) {
                return TriggerType.DELTA_HAS_PATTERN;
            }
            if(hashValue == TriggerType.HAS_PATTERN.hashValue) {
                return TriggerType.HAS_PATTERN;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
            }
            if(hashValue == TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE.hashValue) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE;
            }
            if(hashValue == TriggerType.LEADERBORD_POSITION.hashValue) {
                return TriggerType.LEADERBORD_POSITION;
            }
            if(hashValue == TriggerType.FINAL_LEADERBORD_POSITION.hashValue) {
                return TriggerType.FINAL_LEADERBORD_POSITION;
            }
            if(hashValue == TriggerType.DELTA_SHIPTASK_START.hashValue) {
                return TriggerType.DELTA_SHIPTASK_START;
            }
            if(hashValue == TriggerType.DELTA_SHIPTASK_STOP.hashValue) {
                return TriggerType.DELTA_SHIPTASK_STOP;
            }
            if(hashValue == TriggerType.IS_TREE_LEAF_UNLOCKED.hashValue) {
                return TriggerType.IS_TREE_LEAF_UNLOCKED;
            }
            if(hashValue == TriggerType.FROM_TO_DATE.hashValue) {
                return TriggerType.FROM_TO_DATE;
            }
            if(hashValue == TriggerType.IS_UPGRADE_LEVEL.hashValue) {
                return TriggerType.IS_UPGRADE_LEVEL;
            }
            if(hashValue == TriggerType.MONUMENT_PROGRESS.hashValue) {
                return TriggerType.MONUMENT_PROGRESS;
            }
            // byHashValue(245) is the last successful match. 245 minus 88 gives ordinal 157.
            if(hashValue == TriggerType.DELTA_RUBY_SPENT.hashValue) {
                return TriggerType.DELTA_RUBY_SPENT;
            }
            // This throw is reached for negative codes, for 11 to 39, 41 to 98, 218, and anything
            // above 245.
            throw new ArgumentException("No TriggerType value found for hashValue " + hashValue);
        }
        /**
         * Translate an XMLName value to its corresponding enumeration value.
         * 
         * @param XMLName The XMLName which should be converted to an enumeration.
         * @return The enumeration which corresponds to the passed in XMLName.
         */
        public static TriggerType byXMLName(String XMLName) {
            // The key is compared with String.Equals, so case and every character count: "unset"
            // does not match "Unset". A null XMLName throws NullReferenceException at this first
            // test rather than the ArgumentException at the end.
            if(XMLName.Equals(TriggerType.UNSET.XMLName)) {
                return TriggerType.UNSET;
            }
            if(XMLName.Equals(TriggerType.USER_ZOOM.XMLName)) {
                return TriggerType.USER_ZOOM;
            }
            if(XMLName.Equals(TriggerType.USER_SCROLL.XMLName)) {
                return TriggerType.USER_SCROLL;
            }
            if(XMLName.Equals(TriggerType.USER_KEY.XMLName)) {
                return TriggerType.USER_KEY;
            }
            if(XMLName.Equals(TriggerType.USER_BUILDING.XMLName)) {
                return TriggerType.USER_BUILDING;
            }
            if(XMLName.Equals(TriggerType.USER_BUTTON.XMLName)) {
                return TriggerType.USER_BUTTON;
            }
            if(XMLName.Equals(TriggerType.USER_ONLINE.XMLName)) {
                return TriggerType.USER_ONLINE;
            }
            if(XMLName.Equals(TriggerType.USER_WALLY_INACTIVE.XMLName)) {
                return TriggerType.USER_WALLY_INACTIVE;
            }
            if(XMLName.Equals(TriggerType.USER_WALLY_ACTIVE.XMLName)) {
                return TriggerType.USER_WALLY_ACTIVE;
            }
            if(XMLName.Equals(TriggerType.USER_QUEST_GIVER_CLICKED.XMLName)) {
                return TriggerType.USER_QUEST_GIVER_CLICKED;
            }
            if(XMLName.Equals(TriggerType.USER_SECTOR_CLICKED.XMLName)) {
                return TriggerType.USER_SECTOR_CLICKED;
            }
            // MOBILE_GUEST_ACTIVE is found only by its long key, "is_mobile_guest_account_active".
            // A key built from the constant name, "mobile_guest_active", throws.
            if(XMLName.Equals(TriggerType.MOBILE_GUEST_ACTIVE.XMLName)) {
                return TriggerType.MOBILE_GUEST_ACTIVE;
            }
            if(XMLName.Equals(TriggerType.LAST_USER_TRIGGER.XMLName)) {
                return TriggerType.LAST_USER_TRIGGER;
            }
            if(XMLName.Equals(TriggerType.BUILDING_COUNT.XMLName)) {
                return TriggerType.BUILDING_COUNT;
            }
            if(XMLName.Equals(TriggerType.STREET_COUNT.XMLName)) {
                return TriggerType.STREET_COUNT;
            }
            if(XMLName.Equals(TriggerType.CITIZEN_COUNT.XMLName)) {
                return TriggerType.CITIZEN_COUNT;
            }
            if(XMLName.Equals(TriggerType.LEVEL.XMLName)) {
                return TriggerType.LEVEL;
            }
            if(XMLName.Equals(TriggerType.XP.XMLName)) {
                return TriggerType.XP;
            }
            if(XMLName.Equals(TriggerType.COINS.XMLName)) {
                return TriggerType.COINS;
            }
            if(XMLName.Equals(TriggerType.GOODS.XMLName)) {
                return TriggerType.GOODS;
            }
            if(XMLName.Equals(TriggerType.TIMER.XMLName)) {
                return TriggerType.TIMER;
            }
            if(XMLName.Equals(TriggerType.CASH_FLOW.XMLName)) {
                return TriggerType.CASH_FLOW;
            }
            if(XMLName.Equals(TriggerType.DELTA_CITIZEN.XMLName)) {
                return TriggerType.DELTA_CITIZEN;
            }
            // byXMLName("produce") returns DELTA_PRODUCE here. The key "delta_produce" matches
            // nothing and throws.
            if(XMLName.Equals(TriggerType.DELTA_PRODUCE.XMLName)) {
                return TriggerType.DELTA_PRODUCE;
            }
            if(XMLName.Equals(TriggerType.EFFICIENCY_QUOTA.XMLName)) {
                return TriggerType.EFFICIENCY_QUOTA;
            }
            if(XMLName.Equals(TriggerType.GOODS_QUOTA.XMLName)) {
                return TriggerType.GOODS_QUOTA;
            }
            if(XMLName.Equals(TriggerType.GOODS_CONSUMPTION.XMLName)) {
                return TriggerType.GOODS_CONSUMPTION;
            }
            if(XMLName.Equals(TriggerType.UPGRADEABLE_RESIDENCES.XMLName)) {
                return TriggerType.UPGRADEABLE_RESIDENCES;
            }
            if(XMLName.Equals(TriggerType.RESIDENCE_COUNT_BY_LEVEL.XMLName)) {
                return TriggerType.RESIDENCE_COUNT_BY_LEVEL;
            }
            if(XMLName.Equals(TriggerType.SATISFIED_NEEDS.XMLName)) {
                return TriggerType.SATISFIED_NEEDS;
            }
            if(XMLName.Equals(TriggerType.HAS_INFLUENCE_AREA.XMLName)) {
                return TriggerType.HAS_INFLUENCE_AREA;
            }
            if(XMLName.Equals(TriggerType.TASK.XMLName)) {
                return TriggerType.TASK;
            }
            if(XMLName.Equals(TriggerType.SHIP_COUNT.XMLName)) {
                return TriggerType.SHIP_COUNT;
            }
            if(XMLName.Equals(TriggerType.SHIP_COUNT_BY_TASK.XMLName)) {
                return TriggerType.SHIP_COUNT_BY_TASK;
            }
            if(XMLName.Equals(TriggerType.SHIP_COUNT_BY_SUBTASK.XMLName)) {
                return TriggerType.SHIP_COUNT_BY_SUBTASK;
            }
            if(XMLName.Equals(TriggerType.SHIP_COUNT_BY_SIZE.XMLName)) {
                return TriggerType.SHIP_COUNT_BY_SIZE;
            }
            if(XMLName.Equals(TriggerType.ISLAND_COUNT.XMLName)) {
                return TriggerType.ISLAND_COUNT;
            }
            if(XMLName.Equals(TriggerType.PENDING_ISLAND_COUNT.XMLName)) {
                return TriggerType.PENDING_ISLAND_COUNT;
            }
            if(XMLName.Equals(TriggerType.TRANSPORT_ROUTE_COUNT.XMLName)) {
                return TriggerType.TRANSPORT_ROUTE_COUNT;
            }
            if(XMLName.Equals(TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT.XMLName)) {
                return TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT;
            }
            if(XMLName.Equals(TriggerType.UNEXPLORED_SECTOR_COUNT.XMLName)) {
                return TriggerType.UNEXPLORED_SECTOR_COUNT;
            }
            if(XMLName.Equals(TriggerType.SECTOR_EXPLORED.XMLName)) {
                return TriggerType.SECTOR_EXPLORED;
            }
            if(XMLName.Equals(TriggerType.STORAGE_CAPACITY.XMLName)) {
                return TriggerType.STORAGE_CAPACITY;
            }
            // The singular key "current_task" matches here. The plural "current_tasks" does not
            // match and throws.
            if(XMLName.Equals(TriggerType.CURRENT_TASKS.XMLName)) {
                return TriggerType.CURRENT_TASKS;
            }
            if(XMLName.Equals(TriggerType.AUTO_DELIVER_GOODS.XMLName)) {
                return TriggerType.AUTO_DELIVER_GOODS;
            }
            if(XMLName.Equals(TriggerType.AUTO_DELIVER_COINS.XMLName)) {
                return TriggerType.AUTO_DELIVER_COINS;
            }
            if(XMLName.Equals(TriggerType.HAS_ITEM.XMLName)) {
                return TriggerType.HAS_ITEM;
            }
            if(XMLName.Equals(TriggerType.FRIEND_COUNT.XMLName)) {
                return TriggerType.FRIEND_COUNT;
            }
            if(XMLName.Equals(TriggerType.HAS_NPC_FRIEND.XMLName)) {
                return TriggerType.HAS_NPC_FRIEND;
            }
            if(XMLName.Equals(TriggerType.APPLIED_ITEMS.XMLName)) {
                return TriggerType.APPLIED_ITEMS;
            }
            if(XMLName.Equals(TriggerType.APPLIED_ITEMS_ON_SHIP.XMLName)) {
                return TriggerType.APPLIED_ITEMS_ON_SHIP;
            }
            if(XMLName.Equals(TriggerType.APPLIED_ITEMS_ON_BUILDING.XMLName)) {
                return TriggerType.APPLIED_ITEMS_ON_BUILDING;
            }
            if(XMLName.Equals(TriggerType.WEEKDAY.XMLName)) {
                return TriggerType.WEEKDAY;
            }
            if(XMLName.Equals(TriggerType.HOUR.XMLName)) {
                return TriggerType.HOUR;
            }
            if(XMLName.Equals(TriggerType.HAS_AVATAR.XMLName)) {
                return TriggerType.HAS_AVATAR;
            }
            if(XMLName.Equals(TriggerType.HAS_UPGRADE_LEVEL.XMLName)) {
                return TriggerType.HAS_UPGRADE_LEVEL;
            }
            if(XMLName.Equals(TriggerType.HAS_FERTILITY.XMLName)) {
                return TriggerType.HAS_FERTILITY;
            }
            if(XMLName.Equals(TriggerType.HAS_FERTILITY_ON_PENDING.XMLName)) {
                return TriggerType.HAS_FERTILITY_ON_PENDING;
            }
            if(XMLName.Equals(TriggerType.HAS_ISLAND_SIZE.XMLName)) {
                return TriggerType.HAS_ISLAND_SIZE;
            }
            if(XMLName.Equals(TriggerType.HAS_MISSING_FIELDS.XMLName)) {
                return TriggerType.HAS_MISSING_FIELDS;
            }
            if(XMLName.Equals(TriggerType.HAS_DEPOSIT.XMLName)) {
                return TriggerType.HAS_DEPOSIT;
            }
            if(XMLName.Equals(TriggerType.IS_ISLAND_TYPE.XMLName)) {
                return TriggerType.IS_ISLAND_TYPE;
            }
            if(XMLName.Equals(TriggerType.IS_STARTING_ISLAND.XMLName)) {
                return TriggerType.IS_STARTING_ISLAND;
            }
            if(XMLName.Equals(TriggerType.IS_SHOP_ISLAND.XMLName)) {
                return TriggerType.IS_SHOP_ISLAND;
            }
            if(XMLName.Equals(TriggerType.IS_COLONY_ISLAND.XMLName)) {
                return TriggerType.IS_COLONY_ISLAND;
            }
            if(XMLName.Equals(TriggerType.HAS_ADVENTURE_RUNNING.XMLName)) {
                return TriggerType.HAS_ADVENTURE_RUNNING;
            }
            // A data file that writes "has_permanent_transfer_route" matches neither this test nor
            // any later one. It ends in the ArgumentException.
            if(XMLName.Equals(TriggerType.HAS_PERMANENT_TRANSFER_ROUTE.XMLName)) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE;
            }
            if(XMLName.Equals(TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.XMLName)) {
                return TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;
            }
            if(XMLName.Equals(TriggerType.RUNNING_POOL_BY_FILE.XMLName)) {
                return TriggerType.RUNNING_POOL_BY_FILE;
            }
            if(XMLName.Equals(TriggerType.RUNNING_POOL_BY_GROUP.XMLName)) {
                return TriggerType.RUNNING_POOL_BY_GROUP;
            }
            if(XMLName.Equals(TriggerType.RUNNING_POOL_BY_NAME.XMLName)) {
                return TriggerType.RUNNING_POOL_BY_NAME;
            }
            if(XMLName.Equals(TriggerType.RUNNING_POOL.XMLName)) {
                return TriggerType.RUNNING_POOL;
            }
            if(XMLName.Equals(TriggerType.GENERIC_CURRENCY.XMLName)) {
                return TriggerType.GENERIC_CURRENCY;
            }
            if(XMLName.Equals(TriggerType.CITIZEN_AND_ABOVE_COUNT.XMLName)) {
                return TriggerType.CITIZEN_AND_ABOVE_COUNT;
            }
            if(XMLName.Equals(TriggerType.EXPLORATION_SPOT_PROGRESS.XMLName)) {
                return TriggerType.EXPLORATION_SPOT_PROGRESS;
            }
            if(XMLName.Equals(TriggerType.ACHIEVEMENT.XMLName)) {
                return TriggerType.ACHIEVEMENT;
            }
            if(XMLName.Equals(TriggerType.HAS_ACHIEVEMENT.XMLName)) {
                return TriggerType.HAS_ACHIEVEMENT;
            }
            if(XMLName.Equals(TriggerType.TIME_OF_EVENT.XMLName)) {
                return TriggerType.TIME_OF_EVENT;
            }
            if(XMLName.Equals(TriggerType.REMAINING_TIME_OF_EVENT.XMLName)) {
                return TriggerType.REMAINING_TIME_OF_EVENT;
            }
            if(XMLName.Equals(TriggerType.TIME_SESSION.XMLName)) {
                return TriggerType.TIME_SESSION;
            }
            if(XMLName.Equals(TriggerType.TIME_ONLINE.XMLName)) {
                return TriggerType.TIME_ONLINE;
            }
            if(XMLName.Equals(TriggerType.TIME_ZONE.XMLName)) {
                return TriggerType.TIME_ZONE;
            }
            if(XMLName.Equals(TriggerType.NEW_BUILDING.XMLName)) {
                return TriggerType.NEW_BUILDING;
            }
            if(XMLName.Equals(TriggerType.DELETE_BUILDING.XMLName)) {
                return TriggerType.DELETE_BUILDING;
            }
            if(XMLName.Equals(TriggerType.NEW_STREET.XMLName)) {
                return TriggerType.NEW_STREET;
            }
            if(XMLName.Equals(TriggerType.DELTA_ACHIEVEMENT.XMLName)) {
                return TriggerType.DELTA_ACHIEVEMENT;
            }
            if(XMLName.Equals(TriggerType.DELTA_SHIP.XMLName)) {
                return TriggerType.DELTA_SHIP;
            }
            // byXMLName("delta_islands") returns DELTA_ISLAND. The singular "delta_island" does
            // not match and throws.
            if(XMLName.Equals(TriggerType.DELTA_ISLAND.XMLName)) {
                return TriggerType.DELTA_ISLAND;
            }
            // Only the plural "delta_pending_islands" matches. It returns DELTA_PENDING_ISLAND,
            // code 175.
            if(XMLName.Equals(TriggerType.DELTA_PENDING_ISLAND.XMLName)) {
                return TriggerType.DELTA_PENDING_ISLAND;
            }
            if(XMLName.Equals(TriggerType.DELTA_TASK_START.XMLName)) {
                return TriggerType.DELTA_TASK_START;
            }
            if(XMLName.Equals(TriggerType.DELTA_TASK_STOP.XMLName)) {
                return TriggerType.DELTA_TASK_STOP;
            }
            if(XMLName.Equals(TriggerType.DELTA_SECTOR.XMLName)) {
                return TriggerType.DELTA_SECTOR;
            }
            if(XMLName.Equals(TriggerType.TOGGLE_PRODUCTION.XMLName)) {
                return TriggerType.TOGGLE_PRODUCTION;
            }
            if(XMLName.Equals(TriggerType.TOGGLE_CONSUMPTION.XMLName)) {
                return TriggerType.TOGGLE_CONSUMPTION;
            }
            // byXMLName("delta_storage") returns STORAGE_CAPACITY_CHANGED. "storage_capacity"
            // matched earlier and returned STORAGE_CAPACITY.
            if(XMLName.Equals(TriggerType.STORAGE_CAPACITY_CHANGED.XMLName)) {
                return TriggerType.STORAGE_CAPACITY_CHANGED;
            }
            if(XMLName.Equals(TriggerType.DELTA_GOODS_LOADED.XMLName)) {
                return TriggerType.DELTA_GOODS_LOADED;
            }
            if(XMLName.Equals(TriggerType.DELTA_GOODS_UNLOADED.XMLName)) {
                return TriggerType.DELTA_GOODS_UNLOADED;
            }
            if(XMLName.Equals(TriggerType.DELTA_GOODS_SOLD.XMLName)) {
                return TriggerType.DELTA_GOODS_SOLD;
            }
            if(XMLName.Equals(TriggerType.DELTA_GOODS_BOUGHT.XMLName)) {
                return TriggerType.DELTA_GOODS_BOUGHT;
            }
            if(XMLName.Equals(TriggerType.DELTA_TRADE_INCOME.XMLName)) {
                return TriggerType.DELTA_TRADE_INCOME;
            }
            if(XMLName.Equals(TriggerType.DELTA_TRADE_COSTS.XMLName)) {
                return TriggerType.DELTA_TRADE_COSTS;
            }
            if(XMLName.Equals(TriggerType.DELTA_AVATAR_CHANGE.XMLName)) {
                return TriggerType.DELTA_AVATAR_CHANGE;
            }
            if(XMLName.Equals(TriggerType.DELTA_AVATAR_UNLOCK.XMLName)) {
                return TriggerType.DELTA_AVATAR_UNLOCK;
            }
            if(XMLName.Equals(TriggerType.DELTA_TRADE_CREATED.XMLName)) {
                return TriggerType.DELTA_TRADE_CREATED;
            }
            if(XMLName.Equals(TriggerType.DELTA_TRADE_CANCELED.XMLName)) {
                return TriggerType.DELTA_TRADE_CANCELED;
            }
            if(XMLName.Equals(TriggerType.DELTA_TRADE_ACCEPTED.XMLName)) {
                return TriggerType.DELTA_TRADE_ACCEPTED;
            }
            // "level_up" already failed the earlier test for LEVEL, because the comparison needs
            // the whole string to match, so it reaches this test.
            if(XMLName.Equals(TriggerType.LEVEL_UP.XMLName)) {
                return TriggerType.LEVEL_UP;
            }
            if(XMLName.Equals(TriggerType.DELTA_PIER.XMLName)) {
                return TriggerType.DELTA_PIER;
            }
            if(XMLName.Equals(TriggerType.DELTA_ADD_ITEM.XMLName)) {
                return TriggerType.DELTA_ADD_ITEM;
            }
            if(XMLName.Equals(TriggerType.DELTA_REMOVE_ITEM.XMLName)) {
                return TriggerType.DELTA_REMOVE_ITEM;
            }
            if(XMLName.Equals(TriggerType.DELTA_BUY_ITEM.XMLName)) {
                return TriggerType.DELTA_BUY_ITEM;
            }
            if(XMLName.Equals(TriggerType.NEW_FRIEND.XMLName)) {
                return TriggerType.NEW_FRIEND;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM_ON_SHIP.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_SHIP;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM_ON_BUILDING.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_BUILDING;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM_ON_NPC.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_NPC;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM_ON_FRIEND.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND;
            }
            if(XMLName.Equals(TriggerType.DELTA_UPGRADE_BUILDING.XMLName)) {
                return TriggerType.DELTA_UPGRADE_BUILDING;
            }
            if(XMLName.Equals(TriggerType.DELTA_UPGRADE_INHABITANTS.XMLName)) {
                return TriggerType.DELTA_UPGRADE_INHABITANTS;
            }
            if(XMLName.Equals(TriggerType.HAS_VISITED_NPC.XMLName)) {
                return TriggerType.HAS_VISITED_NPC;
            }
            if(XMLName.Equals(TriggerType.DELTA_POOL_STARTED.XMLName)) {
                return TriggerType.DELTA_POOL_STARTED;
            }
            if(XMLName.Equals(TriggerType.DELTA_POOL_STOPPED.XMLName)) {
                return TriggerType.DELTA_POOL_STOPPED;
            }
            if(XMLName.Equals(TriggerType.DELTA_EXPLORATION_STEP.XMLName)) {
                return TriggerType.DELTA_EXPLORATION_STEP;
            }
            if(XMLName.Equals(TriggerType.DELTA_GENERIC_CURRENCY.XMLName)) {
                return TriggerType.DELTA_GENERIC_CURRENCY;
            }
            if(XMLName.Equals(TriggerType.DELTA_RUBY.XMLName)) {
                return TriggerType.DELTA_RUBY;
            }
            if(XMLName.Equals(TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS.XMLName)) {
                return TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS;
            }
            if(XMLName.Equals(TriggerType.DELTA_VISIT_ISLAND.XMLName)) {
                return TriggerType.DELTA_VISIT_ISLAND;
            }
            if(XMLName.Equals(TriggerType.BUILDING_TYPE_COUNT.XMLName)) {
                return TriggerType.BUILDING_TYPE_COUNT;
            }
            if(XMLName.Equals(TriggerType.BUILDING_COUNT_BY_BLOCKING.XMLName)) {
                return TriggerType.BUILDING_COUNT_BY_BLOCKING;
            }
            if(XMLName.Equals(TriggerType.IS_EXPLORING_SECTOR.XMLName)) {
                return TriggerType.IS_EXPLORING_SECTOR;
            }
            if(XMLName.Equals(TriggerType.DELTA_RUBIES_CONVERTED.XMLName)) {
                return TriggerType.DELTA_RUBIES_CONVERTED;
            }
            if(XMLName.Equals(TriggerType.MONUMENT_PHASE_HAS_GOOD.XMLName)) {
                return TriggerType.MONUMENT_PHASE_HAS_GOOD;
            }
            if(XMLName.Equals(TriggerType.DELIVER_GOODS.XMLName)) {
                return TriggerType.DELIVER_GOODS;
            }
            if(XMLName.Equals(TriggerType.DELIVER_COINS.XMLName)) {
                return TriggerType.DELIVER_COINS;
            }
            if(XMLName.Equals(TriggerType.RUNNING_QUESTS_BY_FILE.XMLName)) {
                return TriggerType.RUNNING_QUESTS_BY_FILE;
            }
            if(XMLName.Equals(TriggerType.DELIVER_GENERIC_CURRENCY.XMLName)) {
                return TriggerType.DELIVER_GENERIC_CURRENCY;
            }
            if(XMLName.Equals(TriggerType.HAS_GUILD.XMLName)) {
                return TriggerType.HAS_GUILD;
            }
            if(XMLName.Equals(TriggerType.MONUMENT_PHASE_HAS_ITEM.XMLName)) {
                return TriggerType.MONUMENT_PHASE_HAS_ITEM;
            }
            if(XMLName.Equals(TriggerType.HAS_SEND_HELP_REQUEST.XMLName)) {
                return TriggerType.HAS_SEND_HELP_REQUEST;
            }
            if(XMLName.Equals(TriggerType.DELTA_MAIL_ACCEPTED.XMLName)) {
                return TriggerType.DELTA_MAIL_ACCEPTED;
            }
            if(XMLName.Equals(TriggerType.DELTA_MAIL_DECLINED.XMLName)) {
                return TriggerType.DELTA_MAIL_DECLINED;
            }
            if(XMLName.Equals(TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER.XMLName)) {
                return TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER;
            }
            if(XMLName.Equals(TriggerType.DELTA_MAIL_ACCEPTED_SENDER.XMLName)) {
                return TriggerType.DELTA_MAIL_ACCEPTED_SENDER;
            }
            if(XMLName.Equals(TriggerType.DELTA_MAIL_DECLINED_RECEIVER.XMLName)) {
                return TriggerType.DELTA_MAIL_DECLINED_RECEIVER;
            }
            if(XMLName.Equals(TriggerType.DELTA_MAIL_DECLINED_SENDER.XMLName)) {
                return TriggerType.DELTA_MAIL_DECLINED_SENDER;
            }
            if(XMLName.Equals(TriggerType.DELTA_HAS_PATTERN.XMLName)) {
                return TriggerType.DELTA_HAS_PATTERN;
            }
            if(XMLName.Equals(TriggerType.HAS_PATTERN.XMLName)) {
                return TriggerType.HAS_PATTERN;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
            }
            if(XMLName.Equals(TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE.XMLName)) {
                return TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE;
            }
            // Only the correctly spelled key "leaderboard_position" matches here. The spelling of
            // the constant name plays no part in this method.
            if(XMLName.Equals(TriggerType.LEADERBORD_POSITION.XMLName)) {
                return TriggerType.LEADERBORD_POSITION;
            }
            if(XMLName.Equals(TriggerType.FINAL_LEADERBORD_POSITION.XMLName)) {
                return TriggerType.FINAL_LEADERBORD_POSITION;
            }
            if(XMLName.Equals(TriggerType.DELTA_SHIPTASK_START.XMLName)) {
                return TriggerType.DELTA_SHIPTASK_START;
            }
            if(XMLName.Equals(TriggerType.DELTA_SHIPTASK_STOP.XMLName)) {
                return TriggerType.DELTA_SHIPTASK_STOP;
            }
            if(XMLName.Equals(TriggerType.IS_TREE_LEAF_UNLOCKED.XMLName)) {
                return TriggerType.IS_TREE_LEAF_UNLOCKED;
            }
            if(XMLName.Equals(TriggerType.FROM_TO_DATE.XMLName)) {
                return TriggerType.FROM_TO_DATE;
            }
            if(XMLName.Equals(TriggerType.IS_UPGRADE_LEVEL.XMLName)) {
                return TriggerType.IS_UPGRADE_LEVEL;
            }
            if(XMLName.Equals(TriggerType.MONUMENT_PROGRESS.XMLName)) {
                return TriggerType.MONUMENT_PROGRESS;
            }
            // "delta_ruby_spent" is the last key tested. Unknown keys run through every test
            // before throwing.
            if(XMLName.Equals(TriggerType.DELTA_RUBY_SPENT.XMLName)) {
                return TriggerType.DELTA_RUBY_SPENT;
            }
            // This throw is reached for any key that is not an exact match. That includes keys
            // built from constant names where the key differs, such as "delta_produce" or
            // "has_permanent_transfer_route".
            throw new ArgumentException("No TriggerType value found for XMLName " + XMLName);
        }
        #endregion 
      /**
        * Make our enumeration values to make the static array 
        * @return Vector an object with all enum values
        */ 
        private static Vector<TriggerType> makeEnumValues() {
            // makeEnumValues writes each constant at the index equal to its ordinal. So
            // values()[n] and byOrdinal(n) name the same constant; for example, index 18 holds
            // COINS.
            Vector<TriggerType> enumValues = new Vector<TriggerType>(157);
            // This method runs from the initializer of sEnumValues, which is declared after all
            // the constants. C# runs static field initializers in textual order, so every constant
            // is already built here. Moving that field above the constants would fill the vector
            // with nulls.
            enumValues[0] = TriggerType.UNSET;
            enumValues[1] = TriggerType.USER_ZOOM;
            enumValues[2] = TriggerType.USER_SCROLL;
            enumValues[3] = TriggerType.USER_KEY;
            enumValues[4] = TriggerType.USER_BUILDING;
            enumValues[5] = TriggerType.USER_BUTTON;
            enumValues[6] = TriggerType.USER_ONLINE;
            enumValues[7] = TriggerType.USER_WALLY_INACTIVE;
            enumValues[8] = TriggerType.USER_WALLY_ACTIVE;
            enumValues[9] = TriggerType.USER_QUEST_GIVER_CLICKED;
            enumValues[10] = TriggerType.USER_SECTOR_CLICKED;
            // Index 11 holds MOBILE_GUEST_ACTIVE. Indexes follow ordinals, not codes, so nothing
            // is stored at 40 for it.
            enumValues[11] = TriggerType.MOBILE_GUEST_ACTIVE;
            // Index 12 holds LAST_USER_TRIGGER, ordinal 12, and not its code 99.
            enumValues[12] = TriggerType.LAST_USER_TRIGGER;
            // From here the code is the ordinal plus 87. Index 13 holds BUILDING_COUNT, code 100.
            enumValues[13] = TriggerType.BUILDING_COUNT;
            enumValues[14] = TriggerType.STREET_COUNT;
            enumValues[15] = TriggerType.CITIZEN_COUNT;
            enumValues[16] = TriggerType.LEVEL;
            enumValues[17] = TriggerType.XP;
            enumValues[18] = TriggerType.COINS;
            enumValues[19] = TriggerType.GOODS;
            enumValues[20] = TriggerType.TIMER;
            enumValues[21] = TriggerType.CASH_FLOW;
            enumValues[22] = TriggerType.DELTA_CITIZEN;
            enumValues[23] = TriggerType.DELTA_PRODUCE;
            enumValues[24] = TriggerType.EFFICIENCY_QUOTA;
            enumValues[25] = TriggerType.GOODS_QUOTA;
            enumValues[26] = TriggerType.GOODS_CONSUMPTION;
            enumValues[27] = TriggerType.UPGRADEABLE_RESIDENCES;
            enumValues[28] = TriggerType.RESIDENCE_COUNT_BY_LEVEL;
            enumValues[29] = TriggerType.SATISFIED_NEEDS;
            enumValues[30] = TriggerType.HAS_INFLUENCE_AREA;
            enumValues[31] = TriggerType.TASK;
            enumValues[32] = TriggerType.SHIP_COUNT;
            enumValues[33] = TriggerType.SHIP_COUNT_BY_TASK;
            enumValues[34] = TriggerType.SHIP_COUNT_BY_SUBTASK;
            enumValues[35] = TriggerType.SHIP_COUNT_BY_SIZE;
            enumValues[36] = TriggerType.ISLAND_COUNT;
            enumValues[37] = TriggerType.PENDING_ISLAND_COUNT;
            enumValues[38] = TriggerType.TRANSPORT_ROUTE_COUNT;
            enumValues[39] = TriggerType.ACTIVE_TRANSPORT_ROUTE_COUNT;
            enumValues[40] = TriggerType.UNEXPLORED_SECTOR_COUNT;
            enumValues[41] = TriggerType.SECTOR_EXPLORED;
            enumValues[42] = TriggerType.STORAGE_CAPACITY;
            enumValues[43] = TriggerType.CURRENT_TASKS;
            enumValues[44] = TriggerType.AUTO_DELIVER_GOODS;
            enumValues[45] = TriggerType.AUTO_DELIVER_COINS;
            enumValues[46] = TriggerType.HAS_ITEM;
            enumValues[47] = TriggerType.FRIEND_COUNT;
            enumValues[48] = TriggerType.HAS_NPC_FRIEND;
            enumValues[49] = TriggerType.APPLIED_ITEMS;
            enumValues[50] = TriggerType.APPLIED_ITEMS_ON_SHIP;
            enumValues[51] = TriggerType.APPLIED_ITEMS_ON_BUILDING;
            enumValues[52] = TriggerType.WEEKDAY;
            enumValues[53] = TriggerType.HOUR;
            enumValues[54] = TriggerType.HAS_AVATAR;
            enumValues[55] = TriggerType.HAS_UPGRADE_LEVEL;
            enumValues[56] = TriggerType.HAS_FERTILITY;
            enumValues[57] = TriggerType.HAS_FERTILITY_ON_PENDING;
            enumValues[58] = TriggerType.HAS_ISLAND_SIZE;
            enumValues[59] = TriggerType.HAS_MISSING_FIELDS;
            enumValues[60] = TriggerType.HAS_DEPOSIT;
            enumValues[61] = TriggerType.IS_ISLAND_TYPE;
            enumValues[62] = TriggerType.IS_STARTING_ISLAND;
            enumValues[63] = TriggerType.IS_SHOP_ISLAND;
            enumValues[64] = TriggerType.IS_COLONY_ISLAND;
            enumValues[65] = TriggerType.HAS_ADVENTURE_RUNNING;
            enumValues[66] = TriggerType.HAS_PERMANENT_TRANSFER_ROUTE;
            enumValues[67] = TriggerType.HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;
            enumValues[68] = TriggerType.RUNNING_POOL_BY_FILE;
            enumValues[69] = TriggerType.RUNNING_POOL_BY_GROUP;
            enumValues[70] = TriggerType.RUNNING_POOL_BY_NAME;
            enumValues[71] = TriggerType.RUNNING_POOL;
            enumValues[72] = TriggerType.GENERIC_CURRENCY;
            enumValues[73] = TriggerType.CITIZEN_AND_ABOVE_COUNT;
            enumValues[74] = TriggerType.EXPLORATION_SPOT_PROGRESS;
            enumValues[75] = TriggerType.ACHIEVEMENT;
            enumValues[76] = TriggerType.HAS_ACHIEVEMENT;
            enumValues[77] = TriggerType.TIME_OF_EVENT;
            enumValues[78] = TriggerType.REMAINING_TIME_OF_EVENT;
            enumValues[79] = TriggerType.TIME_SESSION;
            enumValues[80] = TriggerType.TIME_ONLINE;
            enumValues[81] = TriggerType.TIME_ZONE;
            enumValues[82] = TriggerType.NEW_BUILDING;
            enumValues[83] = TriggerType.DELETE_BUILDING;
            enumValues[84] = TriggerType.NEW_STREET;
            enumValues[85] = TriggerType.DELTA_ACHIEVEMENT;
            enumValues[86] = TriggerType.DELTA_SHIP;
            // Index 87 holds DELTA_ISLAND, whose code is 174.
            enumValues[87] = TriggerType.DELTA_ISLAND;
            enumValues[88] = TriggerType.DELTA_PENDING_ISLAND;
            enumValues[89] = TriggerType.DELTA_TASK_START;
            enumValues[90] = TriggerType.DELTA_TASK_STOP;
            enumValues[91] = TriggerType.DELTA_SECTOR;
            enumValues[92] = TriggerType.TOGGLE_PRODUCTION;
            enumValues[93] = TriggerType.TOGGLE_CONSUMPTION;
            enumValues[94] = TriggerType.STORAGE_CAPACITY_CHANGED;
            enumValues[95] = TriggerType.DELTA_GOODS_LOADED;
            enumValues[96] = TriggerType.DELTA_GOODS_UNLOADED;
            enumValues[97] = TriggerType.DELTA_GOODS_SOLD;
            enumValues[98] = TriggerType.DELTA_GOODS_BOUGHT;
            // Index 99 holds DELTA_TRADE_INCOME. A caller indexing values() with code 99 would get
            // this constant, not LAST_USER_TRIGGER.
            enumValues[99] = TriggerType.DELTA_TRADE_INCOME;
            enumValues[100] = TriggerType.DELTA_TRADE_COSTS;
            enumValues[101] = TriggerType.DELTA_AVATAR_CHANGE;
            enumValues[102] = TriggerType.DELTA_AVATAR_UNLOCK;
            enumValues[103] = TriggerType.DELTA_TRADE_CREATED;
            enumValues[104] = TriggerType.DELTA_TRADE_CANCELED;
            enumValues[105] = TriggerType.DELTA_TRADE_ACCEPTED;
            enumValues[106] = TriggerType.LEVEL_UP;
            enumValues[107] = TriggerType.DELTA_PIER;
            enumValues[108] = TriggerType.DELTA_ADD_ITEM;
            enumValues[109] = TriggerType.DELTA_REMOVE_ITEM;
            enumValues[110] = TriggerType.DELTA_BUY_ITEM;
            enumValues[111] = TriggerType.NEW_FRIEND;
            enumValues[112] = TriggerType.DELTA_APPLY_ITEM;
            enumValues[113] = TriggerType.DELTA_APPLY_ITEM_ON_SHIP;
            enumValues[114] = TriggerType.DELTA_APPLY_ITEM_ON_BUILDING;
            enumValues[115] = TriggerType.DELTA_APPLY_ITEM_ON_NPC;
            enumValues[116] = TriggerType.DELTA_APPLY_ITEM_ON_FRIEND;
            enumValues[117] = TriggerType.DELTA_UPGRADE_BUILDING;
            enumValues[118] = TriggerType.DELTA_UPGRADE_INHABITANTS;
            enumValues[119] = TriggerType.HAS_VISITED_NPC;
            enumValues[120] = TriggerType.DELTA_POOL_STARTED;
            enumValues[121] = TriggerType.DELTA_POOL_STOPPED;
            enumValues[122] = TriggerType.DELTA_EXPLORATION_STEP;
            enumValues[123] = TriggerType.DELTA_GENERIC_CURRENCY;
            enumValues[124] = TriggerType.DELTA_RUBY;
            enumValues[125] = TriggerType.DELTA_EXPLORATION_SPOT_PROGRESS;
            enumValues[126] = TriggerType.DELTA_VISIT_ISLAND;
            enumValues[127] = TriggerType.BUILDING_TYPE_COUNT;
            enumValues[128] = TriggerType.BUILDING_COUNT_BY_BLOCKING;
            enumValues[129] = TriggerType.IS_EXPLORING_SECTOR;
            // Index 130 holds DELTA_RUBIES_CONVERTED, code 217. Indexes stay consecutive past the
            // point where codes skip 218.
            enumValues[130] = TriggerType.DELTA_RUBIES_CONVERTED;
            // Index 131 holds MONUMENT_PHASE_HAS_GOOD, code 219, the first entry on the plus-88
            // rule.
            enumValues[131] = TriggerType.MONUMENT_PHASE_HAS_GOOD;
            enumValues[132] = TriggerType.DELIVER_GOODS;
            enumValues[133] = TriggerType.DELIVER_COINS;
            enumValues[134] = TriggerType.RUNNING_QUESTS_BY_FILE;
            enumValues[135] = TriggerType.DELIVER_GENERIC_CURRENCY;
            enumValues[136] = TriggerType.HAS_GUILD;
            enumValues[137] = TriggerType.MONUMENT_PHASE_HAS_ITEM;
            enumValues[138] = TriggerType.HAS_SEND_HELP_REQUEST;
            enumValues[139] = TriggerType.DELTA_MAIL_ACCEPTED;
            enumValues[140] = TriggerType.DELTA_MAIL_DECLINED;
            enumValues[141] = TriggerType.DELTA_MAIL_ACCEPTED_RECEIVER;
            enumValues[142] = TriggerType.DELTA_MAIL_ACCEPTED_SENDER;
            enumValues[143] = TriggerType.DELTA_MAIL_DECLINED_RECEIVER;
            enumValues[144] = TriggerType.DELTA_MAIL_DECLINED_SENDER;
            enumValues[145] = TriggerType.DELTA_HAS_PATTERN;
            enumValues[146] = TriggerType.HAS_PATTERN;
            enumValues[147] = TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
            enumValues[148] = TriggerType.DELTA_APPLY_ITEM_ON_FRIEND_BUILDING_TYPE;
            enumValues[149] = TriggerType.LEADERBORD_POSITION;
            enumValues[150] = TriggerType.FINAL_LEADERBORD_POSITION;
            enumValues[151] = TriggerType.DELTA_SHIPTASK_START;
            enumValues[152] = TriggerType.DELTA_SHIPTASK_STOP;
            enumValues[153] = TriggerType.IS_TREE_LEAF_UNLOCKED;
            enumValues[154] = TriggerType.FROM_TO_DATE;
            enumValues[155] = TriggerType.IS_UPGRADE_LEVEL;
            enumValues[156] = TriggerType.MONUMENT_PROGRESS;
            // Index 157 holds DELTA_RUBY_SPENT, the constant with the highest ordinal.
            enumValues[157] = TriggerType.DELTA_RUBY_SPENT;
            // The filled vector is returned once and kept in sEnumValues. This method is not
            // called again after static initialization.
            return enumValues;
        }
        /**
        * array of our enum values
        */
        private static readonly Vector<TriggerType> sEnumValues = makeEnumValues(); 

        /**
        * Returns all object values inside the array (and therefore this class)
        * @return Vector an object with all enum values
        */
        public static Vector<TriggerType> values() {
          // values() returns the same Vector instance on every call, not a copy. An element
          // assigned through it by one caller would be seen by every later caller.
          return sEnumValues;
        }

        /**
         * String representation of this enumeration.
         */
        public override string toString() {
            // toString returns name, so byName(x.toString()) gives back x for every constant.
            return name;
        }
        public System.Type serializationType(){
            // This returns typeof(TriggerType) for any instance, because all the constants are of
            // this one class.
            return typeof(TriggerType);
        }
        /// <summary>
        /// Each value is a single shared instance, so the duplicate is the same object.
        /// </summary>
        public VODynamicType duplicate()
        {
            // Returning this keeps the single-instance rule. A reference comparison between a
            // value and its duplicate is true, and so is Equals.
            return this;
        }

        /// <summary>
        /// Always false, since duplicate never creates a new object.
        /// </summary>
        public bool isDuplicated()
        {
            // This always returns false, matching duplicate, which never creates a new object.
            return false;
        }
        /// <summary>
        /// The body is empty, so this method adds nothing of the value's own fields to the output.
        /// </summary>
        public void writeExternal(IDataOutput output)
        {
        }

        /// <summary>
        /// The body is empty, so nothing is read from input. The readonly fields could not be
        /// assigned here anyway, because C# allows readonly fields to be set only in a constructor
        /// or field initializer.
        /// </summary>
        public void readExternal(IDataInput input)
        {
        }
    }
}
