/*
 * Defines a closed set of 276 error codes, each one shared instance of a single class that pairs a
 * fixed name with an integer ordinal from 0 to 275. Static initialization creates every value
 * field first, in textual order, and only then builds the vector that values() returns, indexed by
 * ordinal. byOrdinal and byName turn a number or a string back into that same shared object. Both
 * scan the values in declaration order and throw ArgumentException when nothing matches.
 * Duplication and the externalization hooks treat a value as identity only: duplicate hands back
 * the same object, and writeExternal and readExternal move no data.
 */
using System;
using FluorineFx;
using FluorineFx.IO;
using FluorineFx.AMF3;
using flash.utils;
namespace com.alvoria.anno.enums
{
	/// <summary>
	/// Java-style enum: every value is one shared static instance with a fixed name and ordinal.
	/// The private constructor means no other instance can be made, so reference comparison and
	/// ordinal comparison agree for every value.
	/// </summary>
	public class ErrorCodes : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, System.IEquatable<ErrorCodes>
	{
		/// <summary>
		/// Equality is by ordinal alone. A null argument throws NullReferenceException instead of
		/// returning false.
		/// </summary>
		public bool Equals(ErrorCodes other) { return other.ordinal == ordinal; }
		/// <summary>
		/// Ordinals are the numbers carried in messages and must match the other side. Keep them
		/// dense from 0 with no gaps or repeats, because byOrdinal and the values table both rely
		/// on that.
		/// </summary>
		public static readonly ErrorCodes NO_ERROR = new ErrorCodes("NO_ERROR", 0);
		/// <summary>
		/// Each ordinal is a literal passed to the constructor, not a position, so moving a
		/// declaration up or down leaves its number unchanged. Position still matters in two ways:
		/// it sets the order in which byOrdinal and byName test values, and it must stay above
		/// sEnumValues. The literals here climb by one per line, 1 after NO_ERROR's 0, and
		/// makeEnumValues repeats that order slot by slot.
		/// </summary>
		public static readonly ErrorCodes PING_HANDLER_VALUE = new ErrorCodes("PING_HANDLER_VALUE", 1);
		/// <summary>
		/// name, toString and byName all use the string literal, and the constructor never checks
		/// it against the field identifier. If a literal were spelled differently from its field,
		/// byName with the field's identifier would throw even though the field exists, so each
		/// literal has to match its identifier character for character.
		/// </summary>
		public static readonly ErrorCodes ILLEGAL_CLIENT_COMMAND = new ErrorCodes("ILLEGAL_CLIENT_COMMAND", 2);
		public static readonly ErrorCodes INVALID_COMMAND_FOR_TARGET_ISLAND = new ErrorCodes("INVALID_COMMAND_FOR_TARGET_ISLAND", 3);
		public static readonly ErrorCodes COMMAND_NOT_HANDLED = new ErrorCodes("COMMAND_NOT_HANDLED", 4);
		/// <summary>
		/// ILLEGAL_VALUE has ordinal 5 and ILLEGAL_CLIENT_COMMAND has 2. Because Equals compares
		/// only these numbers, ILLEGAL_VALUE.Equals(ILLEGAL_CLIENT_COMMAND) is false, while
		/// ILLEGAL_VALUE.Equals(byOrdinal(5)) is true. The second pair is also the very same
		/// reference.
		/// </summary>
		public static readonly ErrorCodes ILLEGAL_VALUE = new ErrorCodes("ILLEGAL_VALUE", 5);
		public static readonly ErrorCodes CHEAT_NO_CHEAT_ACCOUNT = new ErrorCodes("CHEAT_NO_CHEAT_ACCOUNT", 6);
		public static readonly ErrorCodes INVALID_BUILD_POS = new ErrorCodes("INVALID_BUILD_POS", 7);
		public static readonly ErrorCodes MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT = new ErrorCodes("MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT", 8);
		public static readonly ErrorCodes PLAYER_CANNOT_AFFORD_BUILDING = new ErrorCodes("PLAYER_CANNOT_AFFORD_BUILDING", 9);
		public static readonly ErrorCodes PLAYER_DOES_NOT_OWN_ITEM = new ErrorCodes("PLAYER_DOES_NOT_OWN_ITEM", 10);
		/// <summary>
		/// Values that share a prefix are not kept in one numeric run: the SHOP_ITEM_ codes sit at
		/// 11 to 13, 37, 164 and 165. Code that must recognise every shop item code cannot use one
		/// ordinal range. It has to list the values or test the name prefix.
		/// </summary>
		public static readonly ErrorCodes SHOP_ITEM_NOT_FOUND = new ErrorCodes("SHOP_ITEM_NOT_FOUND", 11);
		public static readonly ErrorCodes SHOP_ITEM_LIMIT_REACHED = new ErrorCodes("SHOP_ITEM_LIMIT_REACHED", 12);
		public static readonly ErrorCodes SHOP_ITEM_COULD_NOT_AFFORD = new ErrorCodes("SHOP_ITEM_COULD_NOT_AFFORD", 13);
		public static readonly ErrorCodes UNAVAILABLE_AVATAR_PART = new ErrorCodes("UNAVAILABLE_AVATAR_PART", 14);
		public static readonly ErrorCodes FERTILITY_NOT_AVAILABLE = new ErrorCodes("FERTILITY_NOT_AVAILABLE", 15);
		public static readonly ErrorCodes UPGRADE_NOT_AFFORDABLE = new ErrorCodes("UPGRADE_NOT_AFFORDABLE", 16);
		/// <summary>
		/// UPGRADE_NOT_READY is 17 and its more specific forms run from 19 to 24, with
		/// UPGRADE_CANNOT_BE_PURCHASED at 18 in between. A range test of 17 to 24 would therefore
		/// also catch 18. A prefix test on "UPGRADE_NOT_READY" picks up 17 and 19 to 24 only.
		/// </summary>
		public static readonly ErrorCodes UPGRADE_NOT_READY = new ErrorCodes("UPGRADE_NOT_READY", 17);
		public static readonly ErrorCodes UPGRADE_CANNOT_BE_PURCHASED = new ErrorCodes("UPGRADE_CANNOT_BE_PURCHASED", 18);
		public static readonly ErrorCodes UPGRADE_NOT_READY_MISSING_INHABITANTS = new ErrorCodes("UPGRADE_NOT_READY_MISSING_INHABITANTS", 19);
		public static readonly ErrorCodes UPGRADE_NOT_READY_MISSING_NEEDS = new ErrorCodes("UPGRADE_NOT_READY_MISSING_NEEDS", 20);
		public static readonly ErrorCodes UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED = new ErrorCodes("UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED", 21);
		public static readonly ErrorCodes UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT = new ErrorCodes("UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT", 22);
		public static readonly ErrorCodes UPGRADE_NOT_READY_NOT_ENABLED = new ErrorCodes("UPGRADE_NOT_READY_NOT_ENABLED", 23);
		public static readonly ErrorCodes UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA = new ErrorCodes("UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA", 24);
		/// <summary>
		/// GENERAL_ERROR is ordinal 25 and is a separate value from
		/// ABANDON_ISLAND_FAIL_GENERAL_ERROR at 96. Neither lookup treats one as the other, because
		/// byOrdinal matches whole numbers and byName matches whole strings.
		/// </summary>
		public static readonly ErrorCodes GENERAL_ERROR = new ErrorCodes("GENERAL_ERROR", 25);
		public static readonly ErrorCodes INVALID_GRID_POS = new ErrorCodes("INVALID_GRID_POS", 26);
		/// <summary>
		/// The six SET_STREET_ values take the consecutive ordinals 27 through 32. The test 27
		/// &lt;= ordinal &amp;&amp; ordinal &lt;= 32 selects exactly them, and keeps doing so as
		/// long as new values get numbers above 275 rather than inside this span.
		/// </summary>
		public static readonly ErrorCodes SET_STREET_INVALID_PATH = new ErrorCodes("SET_STREET_INVALID_PATH", 27);
		public static readonly ErrorCodes SET_STREET_OUTSIDE_MAP = new ErrorCodes("SET_STREET_OUTSIDE_MAP", 28);
		public static readonly ErrorCodes SET_STREET_SECTOR_NOT_EXPLORED = new ErrorCodes("SET_STREET_SECTOR_NOT_EXPLORED", 29);
		public static readonly ErrorCodes SET_STREET_INVALID_STREET_DEFINITION = new ErrorCodes("SET_STREET_INVALID_STREET_DEFINITION", 30);
		public static readonly ErrorCodes SET_STREET_NOT_ENOUGH_GOODS = new ErrorCodes("SET_STREET_NOT_ENOUGH_GOODS", 31);
		public static readonly ErrorCodes SET_STREET_GRID_BLOCKED = new ErrorCodes("SET_STREET_GRID_BLOCKED", 32);
		/// <summary>
		/// PLACE_IS_BLOCKED (33) and its three longer variants (34 to 36) are four distinct values.
		/// byName needs the full text, so the string "PLACE_IS_BLOCKED" resolves only to ordinal 33
		/// and never to one of the longer names.
		/// </summary>
		public static readonly ErrorCodes PLACE_IS_BLOCKED = new ErrorCodes("PLACE_IS_BLOCKED", 33);
		public static readonly ErrorCodes PLACE_IS_BLOCKED_BY_BUILDING = new ErrorCodes("PLACE_IS_BLOCKED_BY_BUILDING", 34);
		public static readonly ErrorCodes PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST = new ErrorCodes("PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST", 35);
		public static readonly ErrorCodes PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM = new ErrorCodes("PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM", 36);
		public static readonly ErrorCodes SHOP_ITEM_NOT_PURCHASEABLE = new ErrorCodes("SHOP_ITEM_NOT_PURCHASEABLE", 37);
		public static readonly ErrorCodes SECTOR_PREREQUISITED_FAILED = new ErrorCodes("SECTOR_PREREQUISITED_FAILED", 38);
		public static readonly ErrorCodes SECTOR_ALREADY_DISCOVERED = new ErrorCodes("SECTOR_ALREADY_DISCOVERED", 39);
		public static readonly ErrorCodes SECTOR_DISCOVERY_IN_PROGRESS = new ErrorCodes("SECTOR_DISCOVERY_IN_PROGRESS", 40);
		/// <summary>
		/// NOT_ENOUGH_RESOURCES is 41 and COULD_NOT_WITHDRAW_RESOURCES is 43. Nothing in this class
		/// relates them, so a caller that wants to treat both alike has to check for each value
		/// separately.
		/// </summary>
		public static readonly ErrorCodes NOT_ENOUGH_RESOURCES = new ErrorCodes("NOT_ENOUGH_RESOURCES", 41);
		public static readonly ErrorCodes COULD_NOT_WITHDRAW_HARD_CURRENCY = new ErrorCodes("COULD_NOT_WITHDRAW_HARD_CURRENCY", 42);
		public static readonly ErrorCodes COULD_NOT_WITHDRAW_RESOURCES = new ErrorCodes("COULD_NOT_WITHDRAW_RESOURCES", 43);
		public static readonly ErrorCodes SERVER_ZONE_INIT_FAILED = new ErrorCodes("SERVER_ZONE_INIT_FAILED", 44);
		/// <summary>
		/// SERVER_NO_VALID_SESSION, ordinal 45, stands apart from the GAMESERVER_SESSION_ERROR_
		/// values at 219 to 221. No method here groups them or maps one to another.
		/// </summary>
		public static readonly ErrorCodes SERVER_NO_VALID_SESSION = new ErrorCodes("SERVER_NO_VALID_SESSION", 45);
		/// <summary>
		/// The nine TASK_ values occupy 46 through 54. byOrdinal(54) returns TASK_CANNOT_AFFORD
		/// only after 55 comparisons, one for each value from NO_ERROR onward, because every call
		/// starts its scan at ordinal 0.
		/// </summary>
		public static readonly ErrorCodes TASK_TYPE_INVALID = new ErrorCodes("TASK_TYPE_INVALID", 46);
		public static readonly ErrorCodes TASK_NOT_AVAIABLE = new ErrorCodes("TASK_NOT_AVAIABLE", 47);
		public static readonly ErrorCodes TASK_INVALID_ACTOR = new ErrorCodes("TASK_INVALID_ACTOR", 48);
		public static readonly ErrorCodes TASK_ACTOR_OCCUPIED = new ErrorCodes("TASK_ACTOR_OCCUPIED", 49);
		public static readonly ErrorCodes TASK_ACTOR_NOT_FOUND = new ErrorCodes("TASK_ACTOR_NOT_FOUND", 50);
		public static readonly ErrorCodes TASK_NOT_FOUND = new ErrorCodes("TASK_NOT_FOUND", 51);
		public static readonly ErrorCodes TASK_ERROR_CREATING_JAVA_CLASS = new ErrorCodes("TASK_ERROR_CREATING_JAVA_CLASS", 52);
		public static readonly ErrorCodes TASK_DUPLICATE_CLAIM = new ErrorCodes("TASK_DUPLICATE_CLAIM", 53);
		public static readonly ErrorCodes TASK_CANNOT_AFFORD = new ErrorCodes("TASK_CANNOT_AFFORD", 54);
		public static readonly ErrorCodes MAIL_NOT_SENT = new ErrorCodes("MAIL_NOT_SENT", 55);
		public static readonly ErrorCodes MAIL_NOT_FOUND = new ErrorCodes("MAIL_NOT_FOUND", 56);
		/// <summary>
		/// ZONE_IS_LOCK is 57 while PLAYER_VISIT_ZONE_LOCKED is 183. Equals and both lookups keep
		/// them apart, because their ordinals and their names both differ.
		/// </summary>
		public static readonly ErrorCodes ZONE_IS_LOCK = new ErrorCodes("ZONE_IS_LOCK", 57);
		/// <summary>
		/// The PIER_ values fill 58 through 65, eight in all. Slots 58 to 65 of the values() vector
		/// hold them in the same order, since makeEnumValues puts ordinal i into slot i.
		/// </summary>
		public static readonly ErrorCodes PIER_NOT_FOUND = new ErrorCodes("PIER_NOT_FOUND", 58);
		public static readonly ErrorCodes PIER_NOT_UPGRADEABLE = new ErrorCodes("PIER_NOT_UPGRADEABLE", 59);
		public static readonly ErrorCodes PIER_SLOT_IS_OCCUPIED = new ErrorCodes("PIER_SLOT_IS_OCCUPIED", 60);
		public static readonly ErrorCodes PIER_INVALID_PIER_BUILDING = new ErrorCodes("PIER_INVALID_PIER_BUILDING", 61);
		public static readonly ErrorCodes PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE = new ErrorCodes("PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE", 62);
		public static readonly ErrorCodes PIER_BLOCKED_BY_SHIP = new ErrorCodes("PIER_BLOCKED_BY_SHIP", 63);
		public static readonly ErrorCodes PIER_BLOCKED_BY_TRADE = new ErrorCodes("PIER_BLOCKED_BY_TRADE", 64);
		public static readonly ErrorCodes PIER_BLOCKED_BY_GOODS = new ErrorCodes("PIER_BLOCKED_BY_GOODS", 65);
		public static readonly ErrorCodes AVATAR_CREATION_FAILED = new ErrorCodes("AVATAR_CREATION_FAILED", 66);
		/// <summary>
		/// ITEM_NOT_FOUND (67) through ITEM_LIMITATION_REACHED (70) share the ITEM_ prefix with the
		/// later ITEM_APPLIANCE_ block, so a prefix test on "ITEM_" matches both groups and also
		/// ITEM_DEFINITION_NOT_LIMITED at 131.
		/// </summary>
		public static readonly ErrorCodes ITEM_NOT_FOUND = new ErrorCodes("ITEM_NOT_FOUND", 67);
		public static readonly ErrorCodes ITEM_AMOUNT_IS_TOO_SMALL = new ErrorCodes("ITEM_AMOUNT_IS_TOO_SMALL", 68);
		public static readonly ErrorCodes ITEM_IS_IN_USE = new ErrorCodes("ITEM_IS_IN_USE", 69);
		public static readonly ErrorCodes ITEM_LIMITATION_REACHED = new ErrorCodes("ITEM_LIMITATION_REACHED", 70);
		/// <summary>
		/// The TRADE_ codes are the largest run of one prefix: twenty values from 71 to 90.
		/// byOrdinal(90) needs 91 comparisons to reach TRADE_INVALID_GOOD_FOR_SHIP, while
		/// values()[90] reaches the same object without a scan.
		/// </summary>
		public static readonly ErrorCodes TRADE_NOT_FOUND = new ErrorCodes("TRADE_NOT_FOUND", 71);
		/// <summary>
		/// TRADE_TO_LESS_GOODS (72) and TRADE_TOO_LESS_GOODS (87) differ by one letter but are two
		/// separate values with separate ordinals. byName tells them apart only by the exact text,
		/// so each spelling resolves to its own object.
		/// </summary>
		public static readonly ErrorCodes TRADE_TO_LESS_GOODS = new ErrorCodes("TRADE_TO_LESS_GOODS", 72);
		public static readonly ErrorCodes TRADE_IS_LOCKED = new ErrorCodes("TRADE_IS_LOCKED", 73);
		public static readonly ErrorCodes TRADE_INVALID_ACCEPT = new ErrorCodes("TRADE_INVALID_ACCEPT", 74);
		public static readonly ErrorCodes TRADE_SHIP_MISSING = new ErrorCodes("TRADE_SHIP_MISSING", 75);
		public static readonly ErrorCodes TRADE_SHIP_DOUBLE_DEFINED = new ErrorCodes("TRADE_SHIP_DOUBLE_DEFINED", 76);
		public static readonly ErrorCodes TRADE_CONTAINER_IS_BLOCKED_BY_TRADE = new ErrorCodes("TRADE_CONTAINER_IS_BLOCKED_BY_TRADE", 77);
		public static readonly ErrorCodes TRADE_CONTAINER_GOOD_IS_NOT_DEFINED = new ErrorCodes("TRADE_CONTAINER_GOOD_IS_NOT_DEFINED", 78);
		public static readonly ErrorCodes TRADE_CONTAINER_IS_TIME_LOCKED = new ErrorCodes("TRADE_CONTAINER_IS_TIME_LOCKED", 79);
		public static readonly ErrorCodes TRADE_ILLEGAL_GOOD = new ErrorCodes("TRADE_ILLEGAL_GOOD", 80);
		public static readonly ErrorCodes TRADE_ILLEGAL_AMOUNT = new ErrorCodes("TRADE_ILLEGAL_AMOUNT", 81);
		public static readonly ErrorCodes TRADE_ILLEGAL_COSTS = new ErrorCodes("TRADE_ILLEGAL_COSTS", 82);
		public static readonly ErrorCodes TRADE_CONTAINER_INVALID_OR_MISSING = new ErrorCodes("TRADE_CONTAINER_INVALID_OR_MISSING", 83);
		public static readonly ErrorCodes TRADE_ILLEGAL_OR_MISSING_SHIP = new ErrorCodes("TRADE_ILLEGAL_OR_MISSING_SHIP", 84);
		public static readonly ErrorCodes TRADE_CONTAINER_IS_IN_USE = new ErrorCodes("TRADE_CONTAINER_IS_IN_USE", 85);
		public static readonly ErrorCodes TRADE_TOO_LESS_COINS = new ErrorCodes("TRADE_TOO_LESS_COINS", 86);
		public static readonly ErrorCodes TRADE_TOO_LESS_GOODS = new ErrorCodes("TRADE_TOO_LESS_GOODS", 87);
		public static readonly ErrorCodes TRADE_MISSING_RIGHTS = new ErrorCodes("TRADE_MISSING_RIGHTS", 88);
		public static readonly ErrorCodes TRADE_SERVICE_MAINTENANCE = new ErrorCodes("TRADE_SERVICE_MAINTENANCE", 89);
		public static readonly ErrorCodes TRADE_INVALID_GOOD_FOR_SHIP = new ErrorCodes("TRADE_INVALID_GOOD_FOR_SHIP", 90);
		/// <summary>
		/// The three FRIEND_ values take 91 to 93. FRIEND_NOT_FOUND and PLAYER_DOES_NOT_EXIST at
		/// 249 are distinct numbers, so a caller comparing ordinals must list both if it wants to
		/// treat them alike.
		/// </summary>
		public static readonly ErrorCodes FRIEND_CANNOT_FRIEND_YOURSELF = new ErrorCodes("FRIEND_CANNOT_FRIEND_YOURSELF", 91);
		public static readonly ErrorCodes FRIEND_NOT_FOUND = new ErrorCodes("FRIEND_NOT_FOUND", 92);
		public static readonly ErrorCodes FRIEND_ALREADY_IN_LIST = new ErrorCodes("FRIEND_ALREADY_IN_LIST", 93);
		/// <summary>
		/// The seven abandon codes run from 94 to 100.
		/// ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS takes 100 and is the 101st value, so
		/// byOrdinal(100) matches on its 101st test.
		/// </summary>
		public static readonly ErrorCodes ABANDON_ISLAND_FAIL_CURRENT_ZONE = new ErrorCodes("ABANDON_ISLAND_FAIL_CURRENT_ZONE", 94);
		public static readonly ErrorCodes ABANDON_ISLAND_FAIL_HOMEZONE = new ErrorCodes("ABANDON_ISLAND_FAIL_HOMEZONE", 95);
		public static readonly ErrorCodes ABANDON_ISLAND_FAIL_GENERAL_ERROR = new ErrorCodes("ABANDON_ISLAND_FAIL_GENERAL_ERROR", 96);
		public static readonly ErrorCodes ABANDON_ISLAND_FAIL_HAS_TRADES = new ErrorCodes("ABANDON_ISLAND_FAIL_HAS_TRADES", 97);
		public static readonly ErrorCodes ABANDON_ISLAND_FAIL_HAS_SHIPS = new ErrorCodes("ABANDON_ISLAND_FAIL_HAS_SHIPS", 98);
		public static readonly ErrorCodes ABANDON_ISLAND_FAIL_HAS_TRANSFERS = new ErrorCodes("ABANDON_ISLAND_FAIL_HAS_TRANSFERS", 99);
		public static readonly ErrorCodes ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS = new ErrorCodes("ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS", 100);
		public static readonly ErrorCodes ISLAND_NOT_FOUND = new ErrorCodes("ISLAND_NOT_FOUND", 101);
		public static readonly ErrorCodes SINGLETON_BUILDING_ALREADY_PLACED = new ErrorCodes("SINGLETON_BUILDING_ALREADY_PLACED", 102);
		public static readonly ErrorCodes ONLY_ON_HOMEZONE = new ErrorCodes("ONLY_ON_HOMEZONE", 103);
		public static readonly ErrorCodes MISSING_ACHIEVEMENT = new ErrorCodes("MISSING_ACHIEVEMENT", 104);
		public static readonly ErrorCodes MAX_LEVEL_REACHED = new ErrorCodes("MAX_LEVEL_REACHED", 105);
		/// <summary>
		/// The ITEM_APPLIANCE_ values span 106 to 130, twenty-five consecutive ordinals.
		/// ITEM_DEFINITION_NOT_LIMITED follows at 131 and shares the ITEM_ prefix but not the
		/// ITEM_APPLIANCE_ one.
		/// </summary>
		public static readonly ErrorCodes ITEM_APPLIANCE_NO_BUILDING_PRESENT = new ErrorCodes("ITEM_APPLIANCE_NO_BUILDING_PRESENT", 106);
		public static readonly ErrorCodes ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME = new ErrorCodes("ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME", 107);
		public static readonly ErrorCodes ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE = new ErrorCodes("ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE", 108);
		public static readonly ErrorCodes ITEM_APPLIANCE_MISMATCHING_CIVLEVEL = new ErrorCodes("ITEM_APPLIANCE_MISMATCHING_CIVLEVEL", 109);
		public static readonly ErrorCodes ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET = new ErrorCodes("ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET", 110);
		public static readonly ErrorCodes ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY = new ErrorCodes("ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY", 111);
		public static readonly ErrorCodes ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE = new ErrorCodes("ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE", 112);
		public static readonly ErrorCodes ITEM_APPLIANCE_NO_DEPOSIT_PRESENT = new ErrorCodes("ITEM_APPLIANCE_NO_DEPOSIT_PRESENT", 113);
		public static readonly ErrorCodes ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME = new ErrorCodes("ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME", 114);
		public static readonly ErrorCodes ITEM_APPLIANCE_TARGET_IS_IN_USE = new ErrorCodes("ITEM_APPLIANCE_TARGET_IS_IN_USE", 115);
		public static readonly ErrorCodes ITEM_APPLIANCE_HAS_EFFECTS = new ErrorCodes("ITEM_APPLIANCE_HAS_EFFECTS", 116);
		public static readonly ErrorCodes ITEM_APPLIANCE_UNKNOWN_DESTINATION = new ErrorCodes("ITEM_APPLIANCE_UNKNOWN_DESTINATION", 117);
		public static readonly ErrorCodes ITEM_APPLIANCE_MISSING_ISLAND = new ErrorCodes("ITEM_APPLIANCE_MISSING_ISLAND", 118);
		public static readonly ErrorCodes ITEM_APPLIANCE_ILLEGAL_TARGET = new ErrorCodes("ITEM_APPLIANCE_ILLEGAL_TARGET", 119);
		public static readonly ErrorCodes ITEM_APPLIANCE_NOT_ON_NPC_ISLAND = new ErrorCodes("ITEM_APPLIANCE_NOT_ON_NPC_ISLAND", 120);
		public static readonly ErrorCodes ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND = new ErrorCodes("ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND", 121);
		public static readonly ErrorCodes ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE = new ErrorCodes("ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE", 122);
		public static readonly ErrorCodes ITEM_APPLIANCE_STORAGE_FULL = new ErrorCodes("ITEM_APPLIANCE_STORAGE_FULL", 123);
		public static readonly ErrorCodes ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT = new ErrorCodes("ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT", 124);
		public static readonly ErrorCodes ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT = new ErrorCodes("ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT", 125);
		public static readonly ErrorCodes ITEM_APPLIANCE_TARGET_IS_PRODUCING = new ErrorCodes("ITEM_APPLIANCE_TARGET_IS_PRODUCING", 126);
		public static readonly ErrorCodes ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED = new ErrorCodes("ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED", 127);
		public static readonly ErrorCodes ITEM_APPLIANCE_NO_EFFECT = new ErrorCodes("ITEM_APPLIANCE_NO_EFFECT", 128);
		public static readonly ErrorCodes ITEM_APPLIANCE_NOT_ON_OWN_ZONE = new ErrorCodes("ITEM_APPLIANCE_NOT_ON_OWN_ZONE", 129);
		public static readonly ErrorCodes ITEM_APPLIANCE_NOT_ON_OWN_ISLAND = new ErrorCodes("ITEM_APPLIANCE_NOT_ON_OWN_ISLAND", 130);
		public static readonly ErrorCodes ITEM_DEFINITION_NOT_LIMITED = new ErrorCodes("ITEM_DEFINITION_NOT_LIMITED", 131);
		/// <summary>
		/// SHIP_NOT_FOUND through SHIP_NOT_ENOUGH_SHIP_POINTS take 132 to 135, but
		/// SHIP_TASK_NOT_ALLOWED lies outside that run at 140. A range test on 132 to 135 misses
		/// it; a prefix test on "SHIP_" finds it.
		/// </summary>
		public static readonly ErrorCodes SHIP_NOT_FOUND = new ErrorCodes("SHIP_NOT_FOUND", 132);
		public static readonly ErrorCodes SHIP_BLOCKED_BY_TASK = new ErrorCodes("SHIP_BLOCKED_BY_TASK", 133);
		public static readonly ErrorCodes SHIP_UNKNOWN_TYPE = new ErrorCodes("SHIP_UNKNOWN_TYPE", 134);
		public static readonly ErrorCodes SHIP_NOT_ENOUGH_SHIP_POINTS = new ErrorCodes("SHIP_NOT_ENOUGH_SHIP_POINTS", 135);
		/// <summary>
		/// USER_KICKED, USER_BANNED and USER_RESET are 136, 137 and 138. Like every value here they
		/// carry nothing beyond a name and an ordinal, so any further detail has to travel outside
		/// the value.
		/// </summary>
		public static readonly ErrorCodes USER_KICKED = new ErrorCodes("USER_KICKED", 136);
		public static readonly ErrorCodes USER_BANNED = new ErrorCodes("USER_BANNED", 137);
		public static readonly ErrorCodes USER_RESET = new ErrorCodes("USER_RESET", 138);
		public static readonly ErrorCodes NO_ASCENSION_RIGHTS_TO_ADD = new ErrorCodes("NO_ASCENSION_RIGHTS_TO_ADD", 139);
		public static readonly ErrorCodes SHIP_TASK_NOT_ALLOWED = new ErrorCodes("SHIP_TASK_NOT_ALLOWED", 140);
		/// <summary>
		/// The quest pool codes run from 141 to 150: seven START_ codes, then three STOP_POOL_
		/// codes. START_QUEST_POOL_FAILED_ and START_QUEST_FAILED_ are different prefixes, so a
		/// prefix test on "START_QUEST_POOL" matches 141 to 144 only.
		/// </summary>
		public static readonly ErrorCodes START_QUEST_POOL_FAILED_ALREADY_RUNNING = new ErrorCodes("START_QUEST_POOL_FAILED_ALREADY_RUNNING", 141);
		public static readonly ErrorCodes START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER = new ErrorCodes("START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER", 142);
		public static readonly ErrorCodes START_QUEST_POOL_FAILED_INVALID_POOL_NAME = new ErrorCodes("START_QUEST_POOL_FAILED_INVALID_POOL_NAME", 143);
		public static readonly ErrorCodes START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND = new ErrorCodes("START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND", 144);
		public static readonly ErrorCodes START_QUEST_FAILED_POOL_NOT_RUNNING = new ErrorCodes("START_QUEST_FAILED_POOL_NOT_RUNNING", 145);
		public static readonly ErrorCodes START_QUEST_FAILED_QUEST_NOT_FOUND = new ErrorCodes("START_QUEST_FAILED_QUEST_NOT_FOUND", 146);
		public static readonly ErrorCodes START_QUEST_FAILED_ISLAND_NOT_FOUND = new ErrorCodes("START_QUEST_FAILED_ISLAND_NOT_FOUND", 147);
		public static readonly ErrorCodes STOP_POOL_FAILED_INVALID_POOL_NAME = new ErrorCodes("STOP_POOL_FAILED_INVALID_POOL_NAME", 148);
		public static readonly ErrorCodes STOP_POOL_FAILED_POOL_IS_NOT_RUNNING = new ErrorCodes("STOP_POOL_FAILED_POOL_IS_NOT_RUNNING", 149);
		public static readonly ErrorCodes STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED = new ErrorCodes("STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED", 150);
		/// <summary>
		/// NPC_UNKNOWN, NPC_NOT_VISITABLE and NPC_INVALID_MAP_NAME are 151 to 153, while
		/// PLAYER_VISIT_NO_NPC at 172 belongs to a different run. A test on the NPC_ prefix does
		/// not pick it up.
		/// </summary>
		public static readonly ErrorCodes NPC_UNKNOWN = new ErrorCodes("NPC_UNKNOWN", 151);
		public static readonly ErrorCodes NPC_NOT_VISITABLE = new ErrorCodes("NPC_NOT_VISITABLE", 152);
		public static readonly ErrorCodes NPC_INVALID_MAP_NAME = new ErrorCodes("NPC_INVALID_MAP_NAME", 153);
		public static readonly ErrorCodes UNABLE_TO_CREATE_ISLAND = new ErrorCodes("UNABLE_TO_CREATE_ISLAND", 154);
		/// <summary>
		/// The four MOVE_ values are 155 to 158. BUILDING_CANNOT_BE_ERASED follows at 159 with no
		/// shared prefix, so only the numeric range or the prefix marks where the MOVE_ run ends.
		/// </summary>
		public static readonly ErrorCodes MOVE_BUILDING_NOT_FOUND = new ErrorCodes("MOVE_BUILDING_NOT_FOUND", 155);
		public static readonly ErrorCodes MOVE_BUILDING_NOT_MOVEABLE = new ErrorCodes("MOVE_BUILDING_NOT_MOVEABLE", 156);
		public static readonly ErrorCodes MOVE_INVALID_POSITION = new ErrorCodes("MOVE_INVALID_POSITION", 157);
		public static readonly ErrorCodes MOVE_CANNOT_AFFORD = new ErrorCodes("MOVE_CANNOT_AFFORD", 158);
		public static readonly ErrorCodes BUILDING_CANNOT_BE_ERASED = new ErrorCodes("BUILDING_CANNOT_BE_ERASED", 159);
		public static readonly ErrorCodes ATTACHEMENT_NOT_FOUND = new ErrorCodes("ATTACHEMENT_NOT_FOUND", 160);
		public static readonly ErrorCodes QUEST_NOT_FOUND = new ErrorCodes("QUEST_NOT_FOUND", 161);
		public static readonly ErrorCodes ENTITY_ID_NOT_FOUND = new ErrorCodes("ENTITY_ID_NOT_FOUND", 162);
		public static readonly ErrorCodes NO_FREE_ISLAND_SLOT = new ErrorCodes("NO_FREE_ISLAND_SLOT", 163);
		public static readonly ErrorCodes SHOP_ITEM_PLAYERLEVEL_TOO_LOW = new ErrorCodes("SHOP_ITEM_PLAYERLEVEL_TOO_LOW", 164);
		public static readonly ErrorCodes SHOP_ITEM_MISSING_ACHIEVEMENT = new ErrorCodes("SHOP_ITEM_MISSING_ACHIEVEMENT", 165);
		public static readonly ErrorCodes UNSUPPORTED_CLIENT_LANGUAGE = new ErrorCodes("UNSUPPORTED_CLIENT_LANGUAGE", 166);
		public static readonly ErrorCodes RELOAD_ISLAND = new ErrorCodes("RELOAD_ISLAND", 167);
		public static readonly ErrorCodes INVALID_ITEM_PRODUCTION_FACILITY = new ErrorCodes("INVALID_ITEM_PRODUCTION_FACILITY", 168);
		public static readonly ErrorCodes PRODUCTION_FACILITY_IS_BUSY = new ErrorCodes("PRODUCTION_FACILITY_IS_BUSY", 169);
		public static readonly ErrorCodes PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS = new ErrorCodes("PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS", 170);
		public static readonly ErrorCodes PRODUCTION_ITEM_IS_NOT_PRODUCIBLE = new ErrorCodes("PRODUCTION_ITEM_IS_NOT_PRODUCIBLE", 171);
		/// <summary>
		/// The thirteen PLAYER_VISIT_ values fill 172 to 184, and NOT_VISITING at 185 follows them
		/// without that prefix. byName("PLAYER_VISIT_ZONE_LOCKED"), ordinal 183, fails 183 tests
		/// before matching on the 184th.
		/// </summary>
		public static readonly ErrorCodes PLAYER_VISIT_NO_NPC = new ErrorCodes("PLAYER_VISIT_NO_NPC", 172);
		public static readonly ErrorCodes PLAYER_VISIT_PLAYER_DID_NOT_EXISTS = new ErrorCodes("PLAYER_VISIT_PLAYER_DID_NOT_EXISTS", 173);
		public static readonly ErrorCodes PLAYER_VISIT_ALREADY_VISITING = new ErrorCodes("PLAYER_VISIT_ALREADY_VISITING", 174);
		public static readonly ErrorCodes PLAYER_VISIT_MISSING_PERMISSION = new ErrorCodes("PLAYER_VISIT_MISSING_PERMISSION", 175);
		public static readonly ErrorCodes PLAYER_VISIT_ERROR_LOADING_ISLAND = new ErrorCodes("PLAYER_VISIT_ERROR_LOADING_ISLAND", 176);
		public static readonly ErrorCodes PLAYER_VISIT_ZONE_INITIALIZING_ONGOING = new ErrorCodes("PLAYER_VISIT_ZONE_INITIALIZING_ONGOING", 177);
		public static readonly ErrorCodes PLAYER_VISIT_CANNOT_VISIT_YOURSELF = new ErrorCodes("PLAYER_VISIT_CANNOT_VISIT_YOURSELF", 178);
		public static readonly ErrorCodes PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN = new ErrorCodes("PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN", 179);
		public static readonly ErrorCodes PLAYER_VISIT_ISLAND_DID_NOT_EXIST = new ErrorCodes("PLAYER_VISIT_ISLAND_DID_NOT_EXIST", 180);
		public static readonly ErrorCodes PLAYER_VISIT_SERVICE_MAINTENANCE = new ErrorCodes("PLAYER_VISIT_SERVICE_MAINTENANCE", 181);
		public static readonly ErrorCodes PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY = new ErrorCodes("PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY", 182);
		public static readonly ErrorCodes PLAYER_VISIT_ZONE_LOCKED = new ErrorCodes("PLAYER_VISIT_ZONE_LOCKED", 183);
		public static readonly ErrorCodes PLAYER_VISIT_ZONE_NOT_ACCESSABLE = new ErrorCodes("PLAYER_VISIT_ZONE_NOT_ACCESSABLE", 184);
		public static readonly ErrorCodes NOT_VISITING = new ErrorCodes("NOT_VISITING", 185);
		public static readonly ErrorCodes CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION = new ErrorCodes("CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION", 186);
		/// <summary>
		/// The run from 187 to 211 mixes GUILD_ names with unprefixed ones such as NOT_A_MEMBER
		/// (192), ACTOR_NOT_MEMBER (194) and ALREADY_MEMBER (208). Grouping these by prefix alone
		/// misses part of the run.
		/// </summary>
		public static readonly ErrorCodes PLAYER_HAS_GUILD = new ErrorCodes("PLAYER_HAS_GUILD", 187);
		public static readonly ErrorCodes INVALID_GUILD_NAME = new ErrorCodes("INVALID_GUILD_NAME", 188);
		public static readonly ErrorCodes INVALID_TAG_NAME = new ErrorCodes("INVALID_TAG_NAME", 189);
		public static readonly ErrorCodes PLAYER_HAS_NO_GUILD = new ErrorCodes("PLAYER_HAS_NO_GUILD", 190);
		/// <summary>
		/// MISSING_PERMISSION (191), GUILD_MISSING_PERMISSIONS (197) and
		/// PLAYER_VISIT_MISSING_PERMISSION (175) are three distinct values.
		/// byName("MISSING_PERMISSION") returns only the first, because Equals compares the whole
		/// string and one name ends in an extra S.
		/// </summary>
		public static readonly ErrorCodes MISSING_PERMISSION = new ErrorCodes("MISSING_PERMISSION", 191);
		public static readonly ErrorCodes NOT_A_MEMBER = new ErrorCodes("NOT_A_MEMBER", 192);
		public static readonly ErrorCodes GUILD_FULL = new ErrorCodes("GUILD_FULL", 193);
		public static readonly ErrorCodes ACTOR_NOT_MEMBER = new ErrorCodes("ACTOR_NOT_MEMBER", 194);
		public static readonly ErrorCodes GUILD_NAME_USED = new ErrorCodes("GUILD_NAME_USED", 195);
		public static readonly ErrorCodes GUILD_TAG_USED = new ErrorCodes("GUILD_TAG_USED", 196);
		public static readonly ErrorCodes GUILD_MISSING_PERMISSIONS = new ErrorCodes("GUILD_MISSING_PERMISSIONS", 197);
		public static readonly ErrorCodes GUILD_NOT_FOUND = new ErrorCodes("GUILD_NOT_FOUND", 198);
		public static readonly ErrorCodes GUILD_IS_DISBANDED = new ErrorCodes("GUILD_IS_DISBANDED", 199);
		public static readonly ErrorCodes GUILD_IS_NOT_DISBANDED = new ErrorCodes("GUILD_IS_NOT_DISBANDED", 200);
		public static readonly ErrorCodes GUILD_NOTHING_CHANGED = new ErrorCodes("GUILD_NOTHING_CHANGED", 201);
		public static readonly ErrorCodes GUILD_NO_GUILDHALL = new ErrorCodes("GUILD_NO_GUILDHALL", 202);
		public static readonly ErrorCodes TOO_MUCH_NAME_LETTERS = new ErrorCodes("TOO_MUCH_NAME_LETTERS", 203);
		public static readonly ErrorCodes TOO_MUCH_TAG_LETTERS = new ErrorCodes("TOO_MUCH_TAG_LETTERS", 204);
		public static readonly ErrorCodes NOT_ENOUGH_NAME_LETTERS = new ErrorCodes("NOT_ENOUGH_NAME_LETTERS", 205);
		public static readonly ErrorCodes NOT_ENOUGH_TAG_LETTERS = new ErrorCodes("NOT_ENOUGH_TAG_LETTERS", 206);
		public static readonly ErrorCodes MAX_TAG_LETTERS_REACHED = new ErrorCodes("MAX_TAG_LETTERS_REACHED", 207);
		public static readonly ErrorCodes ALREADY_MEMBER = new ErrorCodes("ALREADY_MEMBER", 208);
		public static readonly ErrorCodes MAX_SLOTS_REACHED = new ErrorCodes("MAX_SLOTS_REACHED", 209);
		public static readonly ErrorCodes ADMIN_CANNOT_LEAVE_GUILD = new ErrorCodes("ADMIN_CANNOT_LEAVE_GUILD", 210);
		public static readonly ErrorCodes DISBAND_DATE_IN_PAST = new ErrorCodes("DISBAND_DATE_IN_PAST", 211);
		/// <summary>
		/// The seven ADVENTURE_ERROR_ values run from 212 to 218. byOrdinal(218) makes 219
		/// comparisons before it returns ADVENTURE_ERROR_EVENT_HAS_ENDED.
		/// </summary>
		public static readonly ErrorCodes ADVENTURE_ERROR_NOT_FOUND = new ErrorCodes("ADVENTURE_ERROR_NOT_FOUND", 212);
		public static readonly ErrorCodes ADVENTURE_ERROR_TOO_MUCH_ADVENTURES = new ErrorCodes("ADVENTURE_ERROR_TOO_MUCH_ADVENTURES", 213);
		public static readonly ErrorCodes ADVENTURE_ERROR_CREATING_PENDING_ISLAND = new ErrorCodes("ADVENTURE_ERROR_CREATING_PENDING_ISLAND", 214);
		public static readonly ErrorCodes ADVENTURE_ERROR_CREATING_ISLAND = new ErrorCodes("ADVENTURE_ERROR_CREATING_ISLAND", 215);
		public static readonly ErrorCodes ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING = new ErrorCodes("ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING", 216);
		public static readonly ErrorCodes ADVENTURE_ERROR_DID_NOT_EXIST = new ErrorCodes("ADVENTURE_ERROR_DID_NOT_EXIST", 217);
		public static readonly ErrorCodes ADVENTURE_ERROR_EVENT_HAS_ENDED = new ErrorCodes("ADVENTURE_ERROR_EVENT_HAS_ENDED", 218);
		/// <summary>
		/// The five GAMESERVER_ values take 219 to 223. The three session ones sit together at 219
		/// to 221, followed by GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT at 222, which
		/// has a different prefix after GAMESERVER_.
		/// </summary>
		public static readonly ErrorCodes GAMESERVER_SESSION_ERROR_ILLEGAL_USERID = new ErrorCodes("GAMESERVER_SESSION_ERROR_ILLEGAL_USERID", 219);
		public static readonly ErrorCodes GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID = new ErrorCodes("GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID", 220);
		public static readonly ErrorCodes GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID = new ErrorCodes("GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID", 221);
		public static readonly ErrorCodes GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT = new ErrorCodes("GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT", 222);
		public static readonly ErrorCodes GAMESERVER_ZONE_STARTUP_PREVENTED = new ErrorCodes("GAMESERVER_ZONE_STARTUP_PREVENTED", 223);
		/// <summary>
		/// NO_STEP_TO_EXPLORE at 224 comes before the four EXPLORATION_STEP_ values at 225 to 228
		/// and INVALID_EXPLORATION_SPOT_ID at 229. A prefix test on "EXPLORATION_STEP_" therefore
		/// covers only 225 to 228.
		/// </summary>
		public static readonly ErrorCodes NO_STEP_TO_EXPLORE = new ErrorCodes("NO_STEP_TO_EXPLORE", 224);
		public static readonly ErrorCodes EXPLORATION_STEP_DISCOVERY_IN_PROGRESS = new ErrorCodes("EXPLORATION_STEP_DISCOVERY_IN_PROGRESS", 225);
		public static readonly ErrorCodes EXPLORATION_STEP_ALREADY_DISCOVERED = new ErrorCodes("EXPLORATION_STEP_ALREADY_DISCOVERED", 226);
		public static readonly ErrorCodes EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED = new ErrorCodes("EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED", 227);
		public static readonly ErrorCodes EXPLORATION_STEP_DISCOVERY_NOT_STARTED = new ErrorCodes("EXPLORATION_STEP_DISCOVERY_NOT_STARTED", 228);
		public static readonly ErrorCodes INVALID_EXPLORATION_SPOT_ID = new ErrorCodes("INVALID_EXPLORATION_SPOT_ID", 229);
		public static readonly ErrorCodes INVALID_ENTITY_ID = new ErrorCodes("INVALID_ENTITY_ID", 230);
		/// <summary>
		/// The three DELETE_ITEM_ERROR_ values are 231 to 233. Each is a plain code; the value
		/// itself carries no item id or count.
		/// </summary>
		public static readonly ErrorCodes DELETE_ITEM_ERROR_NOT_FOUND = new ErrorCodes("DELETE_ITEM_ERROR_NOT_FOUND", 231);
		public static readonly ErrorCodes DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER = new ErrorCodes("DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER", 232);
		public static readonly ErrorCodes DELETE_ITEM_ERROR_USED = new ErrorCodes("DELETE_ITEM_ERROR_USED", 233);
		public static readonly ErrorCodes LOGIN_REWARD_NOT_AVAILABLE = new ErrorCodes("LOGIN_REWARD_NOT_AVAILABLE", 234);
		public static readonly ErrorCodes LOGIN_REWARD_NO_MISSED_LOGINS = new ErrorCodes("LOGIN_REWARD_NO_MISSED_LOGINS", 235);
		public static readonly ErrorCodes BUILDING_IS_DISABLED_AT_THE_MOMENT = new ErrorCodes("BUILDING_IS_DISABLED_AT_THE_MOMENT", 236);
		/// <summary>
		/// The SLOT_ codes are split: 237 to 240 here, then SLOT_ALREADY_OCCUPIED and
		/// SLOT_NOT_OCCUPIED at 250 and 251. NOT_ENOUGH_SLOT_CAPACITY (241) and
		/// PIER_SLOT_IS_OCCUPIED (60) contain SLOT without starting with it.
		/// </summary>
		public static readonly ErrorCodes SLOT_DOES_NOT_EXIST = new ErrorCodes("SLOT_DOES_NOT_EXIST", 237);
		public static readonly ErrorCodes SLOT_ALREADY_FILLED = new ErrorCodes("SLOT_ALREADY_FILLED", 238);
		public static readonly ErrorCodes SLOT_ALREADY_UNLOCKED = new ErrorCodes("SLOT_ALREADY_UNLOCKED", 239);
		public static readonly ErrorCodes SLOT_NOT_UNLOCKED = new ErrorCodes("SLOT_NOT_UNLOCKED", 240);
		public static readonly ErrorCodes NOT_ENOUGH_SLOT_CAPACITY = new ErrorCodes("NOT_ENOUGH_SLOT_CAPACITY", 241);
		public static readonly ErrorCodes NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY = new ErrorCodes("NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY", 242);
		/// <summary>
		/// The MONUMENT_ prefix covers 243 to 247, but CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF
		/// (252), MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT (253) and
		/// CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME (255) also name monuments without the prefix.
		/// </summary>
		public static readonly ErrorCodes MONUMENT_DOES_NOT_EXIST = new ErrorCodes("MONUMENT_DOES_NOT_EXIST", 243);
		public static readonly ErrorCodes MONUMENT_NOT_IN_CONSTRUCTION = new ErrorCodes("MONUMENT_NOT_IN_CONSTRUCTION", 244);
		public static readonly ErrorCodes MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE = new ErrorCodes("MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE", 245);
		public static readonly ErrorCodes MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION = new ErrorCodes("MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION", 246);
		public static readonly ErrorCodes MONUMENT_NO_ENOUGH_GOODS_TO_SKIP = new ErrorCodes("MONUMENT_NO_ENOUGH_GOODS_TO_SKIP", 247);
		public static readonly ErrorCodes HELP_REQUEST_ONLY_FRIEND_OR_GUILD = new ErrorCodes("HELP_REQUEST_ONLY_FRIEND_OR_GUILD", 248);
		public static readonly ErrorCodes PLAYER_DOES_NOT_EXIST = new ErrorCodes("PLAYER_DOES_NOT_EXIST", 249);
		public static readonly ErrorCodes SLOT_ALREADY_OCCUPIED = new ErrorCodes("SLOT_ALREADY_OCCUPIED", 250);
		public static readonly ErrorCodes SLOT_NOT_OCCUPIED = new ErrorCodes("SLOT_NOT_OCCUPIED", 251);
		public static readonly ErrorCodes CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF = new ErrorCodes("CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF", 252);
		public static readonly ErrorCodes MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT = new ErrorCodes("MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT", 253);
		public static readonly ErrorCodes PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING = new ErrorCodes("PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING", 254);
		/// <summary>
		/// CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME is 255, and LEAF_DOES_NOT_EXIST at 256 is the
		/// first ordinal above that. The ordinal is a C# int, so nothing in this class changes at
		/// that boundary: byOrdinal and the vector treat 256 like any other number.
		/// </summary>
		public static readonly ErrorCodes CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME = new ErrorCodes("CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME", 255);
		public static readonly ErrorCodes LEAF_DOES_NOT_EXIST = new ErrorCodes("LEAF_DOES_NOT_EXIST", 256);
		public static readonly ErrorCodes LEAF_NO_MORE_CHARGE_TO_UNLOCK = new ErrorCodes("LEAF_NO_MORE_CHARGE_TO_UNLOCK", 257);
		public static readonly ErrorCodes LEAF_NOT_UNLOCKABLE = new ErrorCodes("LEAF_NOT_UNLOCKABLE", 258);
		public static readonly ErrorCodes INVALID_QUEST_USER_RESPONSE = new ErrorCodes("INVALID_QUEST_USER_RESPONSE", 259);
		public static readonly ErrorCodes PAY_QUEST_TRIGGER_NOTHING_TO_PAY = new ErrorCodes("PAY_QUEST_TRIGGER_NOTHING_TO_PAY", 260);
		public static readonly ErrorCodes ITEMPRODUCTION_NOT_ABORTABLE = new ErrorCodes("ITEMPRODUCTION_NOT_ABORTABLE", 261);
		public static readonly ErrorCodes ZONE_CRASH = new ErrorCodes("ZONE_CRASH", 262);
		/// <summary>
		/// The four MYSTERY_BOX_ values are 263 to 266 and directly follow ZONE_CRASH at 262.
		/// byName("MYSTERY_BOX_NOT_FOUND") reaches its match after 265 failed tests.
		/// </summary>
		public static readonly ErrorCodes MYSTERY_BOX_LOOTTABLE_NOT_FOUND = new ErrorCodes("MYSTERY_BOX_LOOTTABLE_NOT_FOUND", 263);
		public static readonly ErrorCodes MYSTERY_BOX_REWARD_NOT_FOUND = new ErrorCodes("MYSTERY_BOX_REWARD_NOT_FOUND", 264);
		public static readonly ErrorCodes MYSTERY_BOX_NOT_FOUND = new ErrorCodes("MYSTERY_BOX_NOT_FOUND", 265);
		public static readonly ErrorCodes MYSTERY_BOX_ALREADY_OPEN = new ErrorCodes("MYSTERY_BOX_ALREADY_OPEN", 266);
		public static readonly ErrorCodes TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP = new ErrorCodes("TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP", 267);
		public static readonly ErrorCodes TRANSFER_ROUTE_IS_MISSING = new ErrorCodes("TRANSFER_ROUTE_IS_MISSING", 268);
		/// <summary>
		/// The four PING_ERROR_ values take 269 to 272 and are separate from PING_HANDLER_VALUE at
		/// 1. A prefix test on "PING_" catches all five; one on "PING_ERROR_" catches only these
		/// four.
		/// </summary>
		public static readonly ErrorCodes PING_ERROR_MISSING_ZONE_ID = new ErrorCodes("PING_ERROR_MISSING_ZONE_ID", 269);
		public static readonly ErrorCodes PING_ERROR_PLAYER_NOT_FOUND = new ErrorCodes("PING_ERROR_PLAYER_NOT_FOUND", 270);
		public static readonly ErrorCodes PING_ERROR_CANNOT_PING_YOURSELF = new ErrorCodes("PING_ERROR_CANNOT_PING_YOURSELF", 271);
		public static readonly ErrorCodes PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN = new ErrorCodes("PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN", 272);
		/// <summary>
		/// SCORING_TABLE_UNKNOWN at 273 opens the final run of three. The run ends at 275, the
		/// highest ordinal in use, which is also the last slot makeEnumValues fills.
		/// </summary>
		public static readonly ErrorCodes SCORING_TABLE_UNKNOWN = new ErrorCodes("SCORING_TABLE_UNKNOWN", 273);
		public static readonly ErrorCodes SCORING_TARGET_NAME_INVALID = new ErrorCodes("SCORING_TARGET_NAME_INVALID", 274);
		/// <summary>
		/// This is currently the last value, with ordinal 275. A new value needs ordinal 276, a
		/// branch in byOrdinal and byName, a slot in makeEnumValues, and a larger vector length.
		/// </summary>
		public static readonly ErrorCodes SCORING_CHEATING_NOT_ALLOWED = new ErrorCodes("SCORING_CHEATING_NOT_ALLOWED", 275);
		
		/// <summary>
		/// This must stay below every value field. Static fields initialize in textual order, so
		/// makeEnumValues would store nulls for any value declared after this line.
		/// </summary>
		private static readonly flash.Vector<ErrorCodes> sEnumValues = ErrorCodes.makeEnumValues();

		/// <summary>
		/// Only the constructor writes this field, and name, toString and byName all read it. It
		/// holds the string literal from the declaration, not the field identifier, so the two
		/// agree only as far as the declarations keep them equal.
		/// </summary>
		private readonly string _name;
		/// <summary>
		/// This backs ordinal, which Equals, every byOrdinal test and the slot layout of values()
		/// all depend on. Because it is readonly, no code after construction can change a value's
		/// number.
		/// </summary>
		private readonly int _ordinal;
		
		/// <summary>
		/// The constructor stores its two arguments without checking them, so the uniqueness of
		/// names and ordinals rests entirely on the declarations above. Two fields with the same
		/// ordinal would still compile and run.
		/// </summary>
		private ErrorCodes(string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}
		
		/// <summary>
		/// Maps a wire number back to its shared instance by testing each value in turn. Any number
		/// outside 0 to 275, including negatives, throws ArgumentException instead of returning
		/// null.
		/// </summary>
		public static ErrorCodes byOrdinal(int ordinal)
		{
			// The branches run in declaration order and the first match returns, so a lookup costs
			// the ordinal plus one comparisons: byOrdinal(0) stops at this test and byOrdinal(275)
			// makes 276. If two values ever shared an ordinal, the one listed earlier here would
			// always come back and the other could never be reached by number.
			if (ordinal == NO_ERROR.ordinal)	return ErrorCodes.NO_ERROR;	
			// Each test reads the field's ordinal property rather than a literal, so a changed
			// number in a declaration is picked up here without editing this branch. Only a new
			// value needs a new line in this list.
			if (ordinal == PING_HANDLER_VALUE.ordinal)	return ErrorCodes.PING_HANDLER_VALUE;	
			if (ordinal == ILLEGAL_CLIENT_COMMAND.ordinal)	return ErrorCodes.ILLEGAL_CLIENT_COMMAND;	
			if (ordinal == INVALID_COMMAND_FOR_TARGET_ISLAND.ordinal)	return ErrorCodes.INVALID_COMMAND_FOR_TARGET_ISLAND;	
			if (ordinal == COMMAND_NOT_HANDLED.ordinal)	return ErrorCodes.COMMAND_NOT_HANDLED;	
			if (ordinal == ILLEGAL_VALUE.ordinal)	return ErrorCodes.ILLEGAL_VALUE;	
			if (ordinal == CHEAT_NO_CHEAT_ACCOUNT.ordinal)	return ErrorCodes.CHEAT_NO_CHEAT_ACCOUNT;	
			if (ordinal == INVALID_BUILD_POS.ordinal)	return ErrorCodes.INVALID_BUILD_POS;	
			if (ordinal == MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT.ordinal)	return ErrorCodes.MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT;	
			if (ordinal == PLAYER_CANNOT_AFFORD_BUILDING.ordinal)	return ErrorCodes.PLAYER_CANNOT_AFFORD_BUILDING;	
			if (ordinal == PLAYER_DOES_NOT_OWN_ITEM.ordinal)	return ErrorCodes.PLAYER_DOES_NOT_OWN_ITEM;	
			// byOrdinal(11) returns SHOP_ITEM_NOT_FOUND on its 12th test. values()[11] holds the
			// same reference, so both routes agree for this number.
			if (ordinal == SHOP_ITEM_NOT_FOUND.ordinal)	return ErrorCodes.SHOP_ITEM_NOT_FOUND;	
			if (ordinal == SHOP_ITEM_LIMIT_REACHED.ordinal)	return ErrorCodes.SHOP_ITEM_LIMIT_REACHED;	
			if (ordinal == SHOP_ITEM_COULD_NOT_AFFORD.ordinal)	return ErrorCodes.SHOP_ITEM_COULD_NOT_AFFORD;	
			if (ordinal == UNAVAILABLE_AVATAR_PART.ordinal)	return ErrorCodes.UNAVAILABLE_AVATAR_PART;	
			if (ordinal == FERTILITY_NOT_AVAILABLE.ordinal)	return ErrorCodes.FERTILITY_NOT_AVAILABLE;	
			if (ordinal == UPGRADE_NOT_AFFORDABLE.ordinal)	return ErrorCodes.UPGRADE_NOT_AFFORDABLE;	
			if (ordinal == UPGRADE_NOT_READY.ordinal)	return ErrorCodes.UPGRADE_NOT_READY;	
			if (ordinal == UPGRADE_CANNOT_BE_PURCHASED.ordinal)	return ErrorCodes.UPGRADE_CANNOT_BE_PURCHASED;	
			if (ordinal == UPGRADE_NOT_READY_MISSING_INHABITANTS.ordinal)	return ErrorCodes.UPGRADE_NOT_READY_MISSING_INHABITANTS;	
			if (ordinal == UPGRADE_NOT_READY_MISSING_NEEDS.ordinal)	return ErrorCodes.UPGRADE_NOT_READY_MISSING_NEEDS;	
			if (ordinal == UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED.ordinal)	return ErrorCodes.UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED;	
			if (ordinal == UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT.ordinal)	return ErrorCodes.UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT;	
			if (ordinal == UPGRADE_NOT_READY_NOT_ENABLED.ordinal)	return ErrorCodes.UPGRADE_NOT_READY_NOT_ENABLED;	
			if (ordinal == UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA.ordinal)	return ErrorCodes.UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA;	
			// A call with 25 ends here, on the 26th test. The method never checks 0 <= ordinal <=
			// 275 first, so a number such as 300 is caught only after all 276 tests have failed.
			if (ordinal == GENERAL_ERROR.ordinal)	return ErrorCodes.GENERAL_ERROR;	
			if (ordinal == INVALID_GRID_POS.ordinal)	return ErrorCodes.INVALID_GRID_POS;	
			if (ordinal == SET_STREET_INVALID_PATH.ordinal)	return ErrorCodes.SET_STREET_INVALID_PATH;	
			if (ordinal == SET_STREET_OUTSIDE_MAP.ordinal)	return ErrorCodes.SET_STREET_OUTSIDE_MAP;	
			if (ordinal == SET_STREET_SECTOR_NOT_EXPLORED.ordinal)	return ErrorCodes.SET_STREET_SECTOR_NOT_EXPLORED;	
			if (ordinal == SET_STREET_INVALID_STREET_DEFINITION.ordinal)	return ErrorCodes.SET_STREET_INVALID_STREET_DEFINITION;	
			if (ordinal == SET_STREET_NOT_ENOUGH_GOODS.ordinal)	return ErrorCodes.SET_STREET_NOT_ENOUGH_GOODS;	
			if (ordinal == SET_STREET_GRID_BLOCKED.ordinal)	return ErrorCodes.SET_STREET_GRID_BLOCKED;	
			if (ordinal == PLACE_IS_BLOCKED.ordinal)	return ErrorCodes.PLACE_IS_BLOCKED;	
			if (ordinal == PLACE_IS_BLOCKED_BY_BUILDING.ordinal)	return ErrorCodes.PLACE_IS_BLOCKED_BY_BUILDING;	
			if (ordinal == PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST.ordinal)	return ErrorCodes.PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST;	
			if (ordinal == PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM.ordinal)	return ErrorCodes.PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM;	
			if (ordinal == SHOP_ITEM_NOT_PURCHASEABLE.ordinal)	return ErrorCodes.SHOP_ITEM_NOT_PURCHASEABLE;	
			if (ordinal == SECTOR_PREREQUISITED_FAILED.ordinal)	return ErrorCodes.SECTOR_PREREQUISITED_FAILED;	
			if (ordinal == SECTOR_ALREADY_DISCOVERED.ordinal)	return ErrorCodes.SECTOR_ALREADY_DISCOVERED;	
			if (ordinal == SECTOR_DISCOVERY_IN_PROGRESS.ordinal)	return ErrorCodes.SECTOR_DISCOVERY_IN_PROGRESS;	
			if (ordinal == NOT_ENOUGH_RESOURCES.ordinal)	return ErrorCodes.NOT_ENOUGH_RESOURCES;	
			if (ordinal == COULD_NOT_WITHDRAW_HARD_CURRENCY.ordinal)	return ErrorCodes.COULD_NOT_WITHDRAW_HARD_CURRENCY;	
			if (ordinal == COULD_NOT_WITHDRAW_RESOURCES.ordinal)	return ErrorCodes.COULD_NOT_WITHDRAW_RESOURCES;	
			if (ordinal == SERVER_ZONE_INIT_FAILED.ordinal)	return ErrorCodes.SERVER_ZONE_INIT_FAILED;	
			// For 45 this branch is the 46th test. Each failed test only reads an int property, so
			// a full scan of 276 tests does no allocation before the throw.
			if (ordinal == SERVER_NO_VALID_SESSION.ordinal)	return ErrorCodes.SERVER_NO_VALID_SESSION;	
			if (ordinal == TASK_TYPE_INVALID.ordinal)	return ErrorCodes.TASK_TYPE_INVALID;	
			if (ordinal == TASK_NOT_AVAIABLE.ordinal)	return ErrorCodes.TASK_NOT_AVAIABLE;	
			if (ordinal == TASK_INVALID_ACTOR.ordinal)	return ErrorCodes.TASK_INVALID_ACTOR;	
			if (ordinal == TASK_ACTOR_OCCUPIED.ordinal)	return ErrorCodes.TASK_ACTOR_OCCUPIED;	
			if (ordinal == TASK_ACTOR_NOT_FOUND.ordinal)	return ErrorCodes.TASK_ACTOR_NOT_FOUND;	
			if (ordinal == TASK_NOT_FOUND.ordinal)	return ErrorCodes.TASK_NOT_FOUND;	
			if (ordinal == TASK_ERROR_CREATING_JAVA_CLASS.ordinal)	return ErrorCodes.TASK_ERROR_CREATING_JAVA_CLASS;	
			if (ordinal == TASK_DUPLICATE_CLAIM.ordinal)	return ErrorCodes.TASK_DUPLICATE_CLAIM;	
			if (ordinal == TASK_CANNOT_AFFORD.ordinal)	return ErrorCodes.TASK_CANNOT_AFFORD;	
			if (ordinal == MAIL_NOT_SENT.ordinal)	return ErrorCodes.MAIL_NOT_SENT;	
			if (ordinal == MAIL_NOT_FOUND.ordinal)	return ErrorCodes.MAIL_NOT_FOUND;	
			if (ordinal == ZONE_IS_LOCK.ordinal)	return ErrorCodes.ZONE_IS_LOCK;	
			if (ordinal == PIER_NOT_FOUND.ordinal)	return ErrorCodes.PIER_NOT_FOUND;	
			if (ordinal == PIER_NOT_UPGRADEABLE.ordinal)	return ErrorCodes.PIER_NOT_UPGRADEABLE;	
			if (ordinal == PIER_SLOT_IS_OCCUPIED.ordinal)	return ErrorCodes.PIER_SLOT_IS_OCCUPIED;	
			if (ordinal == PIER_INVALID_PIER_BUILDING.ordinal)	return ErrorCodes.PIER_INVALID_PIER_BUILDING;	
			if (ordinal == PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE.ordinal)	return ErrorCodes.PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE;	
			if (ordinal == PIER_BLOCKED_BY_SHIP.ordinal)	return ErrorCodes.PIER_BLOCKED_BY_SHIP;	
			if (ordinal == PIER_BLOCKED_BY_TRADE.ordinal)	return ErrorCodes.PIER_BLOCKED_BY_TRADE;	
			if (ordinal == PIER_BLOCKED_BY_GOODS.ordinal)	return ErrorCodes.PIER_BLOCKED_BY_GOODS;	
			if (ordinal == AVATAR_CREATION_FAILED.ordinal)	return ErrorCodes.AVATAR_CREATION_FAILED;	
			if (ordinal == ITEM_NOT_FOUND.ordinal)	return ErrorCodes.ITEM_NOT_FOUND;	
			if (ordinal == ITEM_AMOUNT_IS_TOO_SMALL.ordinal)	return ErrorCodes.ITEM_AMOUNT_IS_TOO_SMALL;	
			if (ordinal == ITEM_IS_IN_USE.ordinal)	return ErrorCodes.ITEM_IS_IN_USE;	
			if (ordinal == ITEM_LIMITATION_REACHED.ordinal)	return ErrorCodes.ITEM_LIMITATION_REACHED;	
			// The TRADE_ run starts here at 71, which is the 72nd test. Every byOrdinal call for a
			// trade code passes through all 71 earlier branches first.
			if (ordinal == TRADE_NOT_FOUND.ordinal)	return ErrorCodes.TRADE_NOT_FOUND;	
			// Input 72 matches here and input 87 matches the TRADE_TOO_LESS_GOODS branch further
			// down. Because each test is an exact int comparison, nearby numbers never land on
			// each other's value.
			if (ordinal == TRADE_TO_LESS_GOODS.ordinal)	return ErrorCodes.TRADE_TO_LESS_GOODS;	
			if (ordinal == TRADE_IS_LOCKED.ordinal)	return ErrorCodes.TRADE_IS_LOCKED;	
			if (ordinal == TRADE_INVALID_ACCEPT.ordinal)	return ErrorCodes.TRADE_INVALID_ACCEPT;	
			if (ordinal == TRADE_SHIP_MISSING.ordinal)	return ErrorCodes.TRADE_SHIP_MISSING;	
			if (ordinal == TRADE_SHIP_DOUBLE_DEFINED.ordinal)	return ErrorCodes.TRADE_SHIP_DOUBLE_DEFINED;	
			if (ordinal == TRADE_CONTAINER_IS_BLOCKED_BY_TRADE.ordinal)	return ErrorCodes.TRADE_CONTAINER_IS_BLOCKED_BY_TRADE;	
			if (ordinal == TRADE_CONTAINER_GOOD_IS_NOT_DEFINED.ordinal)	return ErrorCodes.TRADE_CONTAINER_GOOD_IS_NOT_DEFINED;	
			if (ordinal == TRADE_CONTAINER_IS_TIME_LOCKED.ordinal)	return ErrorCodes.TRADE_CONTAINER_IS_TIME_LOCKED;	
			if (ordinal == TRADE_ILLEGAL_GOOD.ordinal)	return ErrorCodes.TRADE_ILLEGAL_GOOD;	
			if (ordinal == TRADE_ILLEGAL_AMOUNT.ordinal)	return ErrorCodes.TRADE_ILLEGAL_AMOUNT;	
			if (ordinal == TRADE_ILLEGAL_COSTS.ordinal)	return ErrorCodes.TRADE_ILLEGAL_COSTS;	
			if (ordinal == TRADE_CONTAINER_INVALID_OR_MISSING.ordinal)	return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;	
			if (ordinal == TRADE_ILLEGAL_OR_MISSING_SHIP.ordinal)	return ErrorCodes.TRADE_ILLEGAL_OR_MISSING_SHIP;	
			if (ordinal == TRADE_CONTAINER_IS_IN_USE.ordinal)	return ErrorCodes.TRADE_CONTAINER_IS_IN_USE;	
			if (ordinal == TRADE_TOO_LESS_COINS.ordinal)	return ErrorCodes.TRADE_TOO_LESS_COINS;	
			if (ordinal == TRADE_TOO_LESS_GOODS.ordinal)	return ErrorCodes.TRADE_TOO_LESS_GOODS;	
			if (ordinal == TRADE_MISSING_RIGHTS.ordinal)	return ErrorCodes.TRADE_MISSING_RIGHTS;	
			if (ordinal == TRADE_SERVICE_MAINTENANCE.ordinal)	return ErrorCodes.TRADE_SERVICE_MAINTENANCE;	
			if (ordinal == TRADE_INVALID_GOOD_FOR_SHIP.ordinal)	return ErrorCodes.TRADE_INVALID_GOOD_FOR_SHIP;	
			if (ordinal == FRIEND_CANNOT_FRIEND_YOURSELF.ordinal)	return ErrorCodes.FRIEND_CANNOT_FRIEND_YOURSELF;	
			if (ordinal == FRIEND_NOT_FOUND.ordinal)	return ErrorCodes.FRIEND_NOT_FOUND;	
			if (ordinal == FRIEND_ALREADY_IN_LIST.ordinal)	return ErrorCodes.FRIEND_ALREADY_IN_LIST;	
			if (ordinal == ABANDON_ISLAND_FAIL_CURRENT_ZONE.ordinal)	return ErrorCodes.ABANDON_ISLAND_FAIL_CURRENT_ZONE;	
			if (ordinal == ABANDON_ISLAND_FAIL_HOMEZONE.ordinal)	return ErrorCodes.ABANDON_ISLAND_FAIL_HOMEZONE;	
			if (ordinal == ABANDON_ISLAND_FAIL_GENERAL_ERROR.ordinal)	return ErrorCodes.ABANDON_ISLAND_FAIL_GENERAL_ERROR;	
			if (ordinal == ABANDON_ISLAND_FAIL_HAS_TRADES.ordinal)	return ErrorCodes.ABANDON_ISLAND_FAIL_HAS_TRADES;	
			if (ordinal == ABANDON_ISLAND_FAIL_HAS_SHIPS.ordinal)	return ErrorCodes.ABANDON_ISLAND_FAIL_HAS_SHIPS;	
			if (ordinal == ABANDON_ISLAND_FAIL_HAS_TRANSFERS.ordinal)	return ErrorCodes.ABANDON_ISLAND_FAIL_HAS_TRANSFERS;	
			// byOrdinal(100) returns here on the 101st test, and byOrdinal(101) falls through this
			// branch to ISLAND_NOT_FOUND on the next one.
			if (ordinal == ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS.ordinal)	return ErrorCodes.ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS;	
			if (ordinal == ISLAND_NOT_FOUND.ordinal)	return ErrorCodes.ISLAND_NOT_FOUND;	
			if (ordinal == SINGLETON_BUILDING_ALREADY_PLACED.ordinal)	return ErrorCodes.SINGLETON_BUILDING_ALREADY_PLACED;	
			if (ordinal == ONLY_ON_HOMEZONE.ordinal)	return ErrorCodes.ONLY_ON_HOMEZONE;	
			if (ordinal == MISSING_ACHIEVEMENT.ordinal)	return ErrorCodes.MISSING_ACHIEVEMENT;	
			if (ordinal == MAX_LEVEL_REACHED.ordinal)	return ErrorCodes.MAX_LEVEL_REACHED;	
			// The ITEM_APPLIANCE_ branches follow at 106 to 130 in the same order as their
			// declarations, so this list stays sorted by ordinal and a reader can find a number's
			// branch by counting.
			if (ordinal == ITEM_APPLIANCE_NO_BUILDING_PRESENT.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;	
			if (ordinal == ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME.ordinal)	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME;	
			if (ordinal == ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE.ordinal)	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;	
			if (ordinal == ITEM_APPLIANCE_MISMATCHING_CIVLEVEL.ordinal)	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_CIVLEVEL;	
			if (ordinal == ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET.ordinal)	return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;	
			if (ordinal == ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY.ordinal)	return ErrorCodes.ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY;	
			if (ordinal == ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE.ordinal)	return ErrorCodes.ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE;	
			if (ordinal == ITEM_APPLIANCE_NO_DEPOSIT_PRESENT.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NO_DEPOSIT_PRESENT;	
			if (ordinal == ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME.ordinal)	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME;	
			if (ordinal == ITEM_APPLIANCE_TARGET_IS_IN_USE.ordinal)	return ErrorCodes.ITEM_APPLIANCE_TARGET_IS_IN_USE;	
			if (ordinal == ITEM_APPLIANCE_HAS_EFFECTS.ordinal)	return ErrorCodes.ITEM_APPLIANCE_HAS_EFFECTS;	
			if (ordinal == ITEM_APPLIANCE_UNKNOWN_DESTINATION.ordinal)	return ErrorCodes.ITEM_APPLIANCE_UNKNOWN_DESTINATION;	
			if (ordinal == ITEM_APPLIANCE_MISSING_ISLAND.ordinal)	return ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND;	
			if (ordinal == ITEM_APPLIANCE_ILLEGAL_TARGET.ordinal)	return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_TARGET;	
			if (ordinal == ITEM_APPLIANCE_NOT_ON_NPC_ISLAND.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_NPC_ISLAND;	
			if (ordinal == ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND;	
			if (ordinal == ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE.ordinal)	return ErrorCodes.ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE;	
			if (ordinal == ITEM_APPLIANCE_STORAGE_FULL.ordinal)	return ErrorCodes.ITEM_APPLIANCE_STORAGE_FULL;	
			if (ordinal == ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT.ordinal)	return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT;	
			if (ordinal == ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT.ordinal)	return ErrorCodes.ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT;	
			if (ordinal == ITEM_APPLIANCE_TARGET_IS_PRODUCING.ordinal)	return ErrorCodes.ITEM_APPLIANCE_TARGET_IS_PRODUCING;	
			if (ordinal == ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED.ordinal)	return ErrorCodes.ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED;	
			if (ordinal == ITEM_APPLIANCE_NO_EFFECT.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NO_EFFECT;	
			if (ordinal == ITEM_APPLIANCE_NOT_ON_OWN_ZONE.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_OWN_ZONE;	
			if (ordinal == ITEM_APPLIANCE_NOT_ON_OWN_ISLAND.ordinal)	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_OWN_ISLAND;	
			if (ordinal == ITEM_DEFINITION_NOT_LIMITED.ordinal)	return ErrorCodes.ITEM_DEFINITION_NOT_LIMITED;	
			if (ordinal == SHIP_NOT_FOUND.ordinal)	return ErrorCodes.SHIP_NOT_FOUND;	
			if (ordinal == SHIP_BLOCKED_BY_TASK.ordinal)	return ErrorCodes.SHIP_BLOCKED_BY_TASK;	
			if (ordinal == SHIP_UNKNOWN_TYPE.ordinal)	return ErrorCodes.SHIP_UNKNOWN_TYPE;	
			if (ordinal == SHIP_NOT_ENOUGH_SHIP_POINTS.ordinal)	return ErrorCodes.SHIP_NOT_ENOUGH_SHIP_POINTS;	
			// Input 136 returns USER_KICKED on the 137th test. The same number as values()[136]
			// gives the same object without the scan.
			if (ordinal == USER_KICKED.ordinal)	return ErrorCodes.USER_KICKED;	
			if (ordinal == USER_BANNED.ordinal)	return ErrorCodes.USER_BANNED;	
			if (ordinal == USER_RESET.ordinal)	return ErrorCodes.USER_RESET;	
			if (ordinal == NO_ASCENSION_RIGHTS_TO_ADD.ordinal)	return ErrorCodes.NO_ASCENSION_RIGHTS_TO_ADD;	
			if (ordinal == SHIP_TASK_NOT_ALLOWED.ordinal)	return ErrorCodes.SHIP_TASK_NOT_ALLOWED;	
			if (ordinal == START_QUEST_POOL_FAILED_ALREADY_RUNNING.ordinal)	return ErrorCodes.START_QUEST_POOL_FAILED_ALREADY_RUNNING;	
			if (ordinal == START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER.ordinal)	return ErrorCodes.START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER;	
			if (ordinal == START_QUEST_POOL_FAILED_INVALID_POOL_NAME.ordinal)	return ErrorCodes.START_QUEST_POOL_FAILED_INVALID_POOL_NAME;	
			if (ordinal == START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND.ordinal)	return ErrorCodes.START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND;	
			if (ordinal == START_QUEST_FAILED_POOL_NOT_RUNNING.ordinal)	return ErrorCodes.START_QUEST_FAILED_POOL_NOT_RUNNING;	
			if (ordinal == START_QUEST_FAILED_QUEST_NOT_FOUND.ordinal)	return ErrorCodes.START_QUEST_FAILED_QUEST_NOT_FOUND;	
			if (ordinal == START_QUEST_FAILED_ISLAND_NOT_FOUND.ordinal)	return ErrorCodes.START_QUEST_FAILED_ISLAND_NOT_FOUND;	
			if (ordinal == STOP_POOL_FAILED_INVALID_POOL_NAME.ordinal)	return ErrorCodes.STOP_POOL_FAILED_INVALID_POOL_NAME;	
			if (ordinal == STOP_POOL_FAILED_POOL_IS_NOT_RUNNING.ordinal)	return ErrorCodes.STOP_POOL_FAILED_POOL_IS_NOT_RUNNING;	
			if (ordinal == STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED.ordinal)	return ErrorCodes.STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED;	
			if (ordinal == NPC_UNKNOWN.ordinal)	return ErrorCodes.NPC_UNKNOWN;	
			if (ordinal == NPC_NOT_VISITABLE.ordinal)	return ErrorCodes.NPC_NOT_VISITABLE;	
			if (ordinal == NPC_INVALID_MAP_NAME.ordinal)	return ErrorCodes.NPC_INVALID_MAP_NAME;	
			if (ordinal == UNABLE_TO_CREATE_ISLAND.ordinal)	return ErrorCodes.UNABLE_TO_CREATE_ISLAND;	
			if (ordinal == MOVE_BUILDING_NOT_FOUND.ordinal)	return ErrorCodes.MOVE_BUILDING_NOT_FOUND;	
			if (ordinal == MOVE_BUILDING_NOT_MOVEABLE.ordinal)	return ErrorCodes.MOVE_BUILDING_NOT_MOVEABLE;	
			if (ordinal == MOVE_INVALID_POSITION.ordinal)	return ErrorCodes.MOVE_INVALID_POSITION;	
			if (ordinal == MOVE_CANNOT_AFFORD.ordinal)	return ErrorCodes.MOVE_CANNOT_AFFORD;	
			if (ordinal == BUILDING_CANNOT_BE_ERASED.ordinal)	return ErrorCodes.BUILDING_CANNOT_BE_ERASED;	
			if (ordinal == ATTACHEMENT_NOT_FOUND.ordinal)	return ErrorCodes.ATTACHEMENT_NOT_FOUND;	
			if (ordinal == QUEST_NOT_FOUND.ordinal)	return ErrorCodes.QUEST_NOT_FOUND;	
			if (ordinal == ENTITY_ID_NOT_FOUND.ordinal)	return ErrorCodes.ENTITY_ID_NOT_FOUND;	
			if (ordinal == NO_FREE_ISLAND_SLOT.ordinal)	return ErrorCodes.NO_FREE_ISLAND_SLOT;	
			if (ordinal == SHOP_ITEM_PLAYERLEVEL_TOO_LOW.ordinal)	return ErrorCodes.SHOP_ITEM_PLAYERLEVEL_TOO_LOW;	
			if (ordinal == SHOP_ITEM_MISSING_ACHIEVEMENT.ordinal)	return ErrorCodes.SHOP_ITEM_MISSING_ACHIEVEMENT;	
			if (ordinal == UNSUPPORTED_CLIENT_LANGUAGE.ordinal)	return ErrorCodes.UNSUPPORTED_CLIENT_LANGUAGE;	
			// RELOAD_ISLAND comes back for 167 like any other code. byOrdinal only finds the
			// value; what a caller does with it is decided outside this class.
			if (ordinal == RELOAD_ISLAND.ordinal)	return ErrorCodes.RELOAD_ISLAND;	
			if (ordinal == INVALID_ITEM_PRODUCTION_FACILITY.ordinal)	return ErrorCodes.INVALID_ITEM_PRODUCTION_FACILITY;	
			if (ordinal == PRODUCTION_FACILITY_IS_BUSY.ordinal)	return ErrorCodes.PRODUCTION_FACILITY_IS_BUSY;	
			if (ordinal == PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS.ordinal)	return ErrorCodes.PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS;	
			if (ordinal == PRODUCTION_ITEM_IS_NOT_PRODUCIBLE.ordinal)	return ErrorCodes.PRODUCTION_ITEM_IS_NOT_PRODUCIBLE;	
			if (ordinal == PLAYER_VISIT_NO_NPC.ordinal)	return ErrorCodes.PLAYER_VISIT_NO_NPC;	
			if (ordinal == PLAYER_VISIT_PLAYER_DID_NOT_EXISTS.ordinal)	return ErrorCodes.PLAYER_VISIT_PLAYER_DID_NOT_EXISTS;	
			if (ordinal == PLAYER_VISIT_ALREADY_VISITING.ordinal)	return ErrorCodes.PLAYER_VISIT_ALREADY_VISITING;	
			if (ordinal == PLAYER_VISIT_MISSING_PERMISSION.ordinal)	return ErrorCodes.PLAYER_VISIT_MISSING_PERMISSION;	
			if (ordinal == PLAYER_VISIT_ERROR_LOADING_ISLAND.ordinal)	return ErrorCodes.PLAYER_VISIT_ERROR_LOADING_ISLAND;	
			if (ordinal == PLAYER_VISIT_ZONE_INITIALIZING_ONGOING.ordinal)	return ErrorCodes.PLAYER_VISIT_ZONE_INITIALIZING_ONGOING;	
			if (ordinal == PLAYER_VISIT_CANNOT_VISIT_YOURSELF.ordinal)	return ErrorCodes.PLAYER_VISIT_CANNOT_VISIT_YOURSELF;	
			if (ordinal == PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN.ordinal)	return ErrorCodes.PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN;	
			if (ordinal == PLAYER_VISIT_ISLAND_DID_NOT_EXIST.ordinal)	return ErrorCodes.PLAYER_VISIT_ISLAND_DID_NOT_EXIST;	
			if (ordinal == PLAYER_VISIT_SERVICE_MAINTENANCE.ordinal)	return ErrorCodes.PLAYER_VISIT_SERVICE_MAINTENANCE;	
			if (ordinal == PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY.ordinal)	return ErrorCodes.PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY;	
			if (ordinal == PLAYER_VISIT_ZONE_LOCKED.ordinal)	return ErrorCodes.PLAYER_VISIT_ZONE_LOCKED;	
			if (ordinal == PLAYER_VISIT_ZONE_NOT_ACCESSABLE.ordinal)	return ErrorCodes.PLAYER_VISIT_ZONE_NOT_ACCESSABLE;	
			// NOT_VISITING matches 185 on the 186th test. A caller that decodes many codes per
			// message repeats this linear cost for each one.
			if (ordinal == NOT_VISITING.ordinal)	return ErrorCodes.NOT_VISITING;	
			if (ordinal == CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION.ordinal)	return ErrorCodes.CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION;	
			if (ordinal == PLAYER_HAS_GUILD.ordinal)	return ErrorCodes.PLAYER_HAS_GUILD;	
			if (ordinal == INVALID_GUILD_NAME.ordinal)	return ErrorCodes.INVALID_GUILD_NAME;	
			if (ordinal == INVALID_TAG_NAME.ordinal)	return ErrorCodes.INVALID_TAG_NAME;	
			if (ordinal == PLAYER_HAS_NO_GUILD.ordinal)	return ErrorCodes.PLAYER_HAS_NO_GUILD;	
			if (ordinal == MISSING_PERMISSION.ordinal)	return ErrorCodes.MISSING_PERMISSION;	
			if (ordinal == NOT_A_MEMBER.ordinal)	return ErrorCodes.NOT_A_MEMBER;	
			if (ordinal == GUILD_FULL.ordinal)	return ErrorCodes.GUILD_FULL;	
			if (ordinal == ACTOR_NOT_MEMBER.ordinal)	return ErrorCodes.ACTOR_NOT_MEMBER;	
			if (ordinal == GUILD_NAME_USED.ordinal)	return ErrorCodes.GUILD_NAME_USED;	
			if (ordinal == GUILD_TAG_USED.ordinal)	return ErrorCodes.GUILD_TAG_USED;	
			if (ordinal == GUILD_MISSING_PERMISSIONS.ordinal)	return ErrorCodes.GUILD_MISSING_PERMISSIONS;	
			if (ordinal == GUILD_NOT_FOUND.ordinal)	return ErrorCodes.GUILD_NOT_FOUND;	
			if (ordinal == GUILD_IS_DISBANDED.ordinal)	return ErrorCodes.GUILD_IS_DISBANDED;	
			if (ordinal == GUILD_IS_NOT_DISBANDED.ordinal)	return ErrorCodes.GUILD_IS_NOT_DISBANDED;	
			if (ordinal == GUILD_NOTHING_CHANGED.ordinal)	return ErrorCodes.GUILD_NOTHING_CHANGED;	
			if (ordinal == GUILD_NO_GUILDHALL.ordinal)	return ErrorCodes.GUILD_NO_GUILDHALL;	
			if (ordinal == TOO_MUCH_NAME_LETTERS.ordinal)	return ErrorCodes.TOO_MUCH_NAME_LETTERS;	
			if (ordinal == TOO_MUCH_TAG_LETTERS.ordinal)	return ErrorCodes.TOO_MUCH_TAG_LETTERS;	
			if (ordinal == NOT_ENOUGH_NAME_LETTERS.ordinal)	return ErrorCodes.NOT_ENOUGH_NAME_LETTERS;	
			if (ordinal == NOT_ENOUGH_TAG_LETTERS.ordinal)	return ErrorCodes.NOT_ENOUGH_TAG_LETTERS;	
			if (ordinal == MAX_TAG_LETTERS_REACHED.ordinal)	return ErrorCodes.MAX_TAG_LETTERS_REACHED;	
			if (ordinal == ALREADY_MEMBER.ordinal)	return ErrorCodes.ALREADY_MEMBER;	
			if (ordinal == MAX_SLOTS_REACHED.ordinal)	return ErrorCodes.MAX_SLOTS_REACHED;	
			if (ordinal == ADMIN_CANNOT_LEAVE_GUILD.ordinal)	return ErrorCodes.ADMIN_CANNOT_LEAVE_GUILD;	
			if (ordinal == DISBAND_DATE_IN_PAST.ordinal)	return ErrorCodes.DISBAND_DATE_IN_PAST;	
			if (ordinal == ADVENTURE_ERROR_NOT_FOUND.ordinal)	return ErrorCodes.ADVENTURE_ERROR_NOT_FOUND;	
			if (ordinal == ADVENTURE_ERROR_TOO_MUCH_ADVENTURES.ordinal)	return ErrorCodes.ADVENTURE_ERROR_TOO_MUCH_ADVENTURES;	
			if (ordinal == ADVENTURE_ERROR_CREATING_PENDING_ISLAND.ordinal)	return ErrorCodes.ADVENTURE_ERROR_CREATING_PENDING_ISLAND;	
			if (ordinal == ADVENTURE_ERROR_CREATING_ISLAND.ordinal)	return ErrorCodes.ADVENTURE_ERROR_CREATING_ISLAND;	
			if (ordinal == ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING.ordinal)	return ErrorCodes.ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING;	
			if (ordinal == ADVENTURE_ERROR_DID_NOT_EXIST.ordinal)	return ErrorCodes.ADVENTURE_ERROR_DID_NOT_EXIST;	
			if (ordinal == ADVENTURE_ERROR_EVENT_HAS_ENDED.ordinal)	return ErrorCodes.ADVENTURE_ERROR_EVENT_HAS_ENDED;	
			// The GAMESERVER_ branches run 219 to 223; byOrdinal(223) makes 224 comparisons before
			// returning GAMESERVER_ZONE_STARTUP_PREVENTED.
			if (ordinal == GAMESERVER_SESSION_ERROR_ILLEGAL_USERID.ordinal)	return ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_USERID;	
			if (ordinal == GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID.ordinal)	return ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID;	
			if (ordinal == GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID.ordinal)	return ErrorCodes.GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID;	
			if (ordinal == GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT.ordinal)	return ErrorCodes.GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT;	
			if (ordinal == GAMESERVER_ZONE_STARTUP_PREVENTED.ordinal)	return ErrorCodes.GAMESERVER_ZONE_STARTUP_PREVENTED;	
			if (ordinal == NO_STEP_TO_EXPLORE.ordinal)	return ErrorCodes.NO_STEP_TO_EXPLORE;	
			if (ordinal == EXPLORATION_STEP_DISCOVERY_IN_PROGRESS.ordinal)	return ErrorCodes.EXPLORATION_STEP_DISCOVERY_IN_PROGRESS;	
			if (ordinal == EXPLORATION_STEP_ALREADY_DISCOVERED.ordinal)	return ErrorCodes.EXPLORATION_STEP_ALREADY_DISCOVERED;	
			if (ordinal == EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED.ordinal)	return ErrorCodes.EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED;	
			if (ordinal == EXPLORATION_STEP_DISCOVERY_NOT_STARTED.ordinal)	return ErrorCodes.EXPLORATION_STEP_DISCOVERY_NOT_STARTED;	
			if (ordinal == INVALID_EXPLORATION_SPOT_ID.ordinal)	return ErrorCodes.INVALID_EXPLORATION_SPOT_ID;	
			if (ordinal == INVALID_ENTITY_ID.ordinal)	return ErrorCodes.INVALID_ENTITY_ID;	
			if (ordinal == DELETE_ITEM_ERROR_NOT_FOUND.ordinal)	return ErrorCodes.DELETE_ITEM_ERROR_NOT_FOUND;	
			if (ordinal == DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER.ordinal)	return ErrorCodes.DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER;	
			if (ordinal == DELETE_ITEM_ERROR_USED.ordinal)	return ErrorCodes.DELETE_ITEM_ERROR_USED;	
			if (ordinal == LOGIN_REWARD_NOT_AVAILABLE.ordinal)	return ErrorCodes.LOGIN_REWARD_NOT_AVAILABLE;	
			if (ordinal == LOGIN_REWARD_NO_MISSED_LOGINS.ordinal)	return ErrorCodes.LOGIN_REWARD_NO_MISSED_LOGINS;	
			if (ordinal == BUILDING_IS_DISABLED_AT_THE_MOMENT.ordinal)	return ErrorCodes.BUILDING_IS_DISABLED_AT_THE_MOMENT;	
			if (ordinal == SLOT_DOES_NOT_EXIST.ordinal)	return ErrorCodes.SLOT_DOES_NOT_EXIST;	
			if (ordinal == SLOT_ALREADY_FILLED.ordinal)	return ErrorCodes.SLOT_ALREADY_FILLED;	
			if (ordinal == SLOT_ALREADY_UNLOCKED.ordinal)	return ErrorCodes.SLOT_ALREADY_UNLOCKED;	
			if (ordinal == SLOT_NOT_UNLOCKED.ordinal)	return ErrorCodes.SLOT_NOT_UNLOCKED;	
			if (ordinal == NOT_ENOUGH_SLOT_CAPACITY.ordinal)	return ErrorCodes.NOT_ENOUGH_SLOT_CAPACITY;	
			if (ordinal == NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY.ordinal)	return ErrorCodes.NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY;	
			if (ordinal == MONUMENT_DOES_NOT_EXIST.ordinal)	return ErrorCodes.MONUMENT_DOES_NOT_EXIST;	
			if (ordinal == MONUMENT_NOT_IN_CONSTRUCTION.ordinal)	return ErrorCodes.MONUMENT_NOT_IN_CONSTRUCTION;	
			if (ordinal == MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE.ordinal)	return ErrorCodes.MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE;	
			if (ordinal == MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION.ordinal)	return ErrorCodes.MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION;	
			if (ordinal == MONUMENT_NO_ENOUGH_GOODS_TO_SKIP.ordinal)	return ErrorCodes.MONUMENT_NO_ENOUGH_GOODS_TO_SKIP;	
			if (ordinal == HELP_REQUEST_ONLY_FRIEND_OR_GUILD.ordinal)	return ErrorCodes.HELP_REQUEST_ONLY_FRIEND_OR_GUILD;	
			if (ordinal == PLAYER_DOES_NOT_EXIST.ordinal)	return ErrorCodes.PLAYER_DOES_NOT_EXIST;	
			if (ordinal == SLOT_ALREADY_OCCUPIED.ordinal)	return ErrorCodes.SLOT_ALREADY_OCCUPIED;	
			if (ordinal == SLOT_NOT_OCCUPIED.ordinal)	return ErrorCodes.SLOT_NOT_OCCUPIED;	
			if (ordinal == CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF.ordinal)	return ErrorCodes.CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF;	
			if (ordinal == MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT.ordinal)	return ErrorCodes.MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT;	
			if (ordinal == PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING.ordinal)	return ErrorCodes.PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING;	
			// 255 matches here and 256 matches on the next line. An int parameter carries both
			// without any special case, so there is no boundary at 255 anywhere in this method.
			if (ordinal == CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME.ordinal)	return ErrorCodes.CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME;	
			if (ordinal == LEAF_DOES_NOT_EXIST.ordinal)	return ErrorCodes.LEAF_DOES_NOT_EXIST;	
			if (ordinal == LEAF_NO_MORE_CHARGE_TO_UNLOCK.ordinal)	return ErrorCodes.LEAF_NO_MORE_CHARGE_TO_UNLOCK;	
			if (ordinal == LEAF_NOT_UNLOCKABLE.ordinal)	return ErrorCodes.LEAF_NOT_UNLOCKABLE;	
			if (ordinal == INVALID_QUEST_USER_RESPONSE.ordinal)	return ErrorCodes.INVALID_QUEST_USER_RESPONSE;	
			if (ordinal == PAY_QUEST_TRIGGER_NOTHING_TO_PAY.ordinal)	return ErrorCodes.PAY_QUEST_TRIGGER_NOTHING_TO_PAY;	
			if (ordinal == ITEMPRODUCTION_NOT_ABORTABLE.ordinal)	return ErrorCodes.ITEMPRODUCTION_NOT_ABORTABLE;	
			// byOrdinal(262) returns ZONE_CRASH here, on its 263rd test.
			if (ordinal == ZONE_CRASH.ordinal)	return ErrorCodes.ZONE_CRASH;	
			if (ordinal == MYSTERY_BOX_LOOTTABLE_NOT_FOUND.ordinal)	return ErrorCodes.MYSTERY_BOX_LOOTTABLE_NOT_FOUND;	
			if (ordinal == MYSTERY_BOX_REWARD_NOT_FOUND.ordinal)	return ErrorCodes.MYSTERY_BOX_REWARD_NOT_FOUND;	
			if (ordinal == MYSTERY_BOX_NOT_FOUND.ordinal)	return ErrorCodes.MYSTERY_BOX_NOT_FOUND;	
			if (ordinal == MYSTERY_BOX_ALREADY_OPEN.ordinal)	return ErrorCodes.MYSTERY_BOX_ALREADY_OPEN;	
			if (ordinal == TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP.ordinal)	return ErrorCodes.TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP;	
			if (ordinal == TRANSFER_ROUTE_IS_MISSING.ordinal)	return ErrorCodes.TRANSFER_ROUTE_IS_MISSING;	
			if (ordinal == PING_ERROR_MISSING_ZONE_ID.ordinal)	return ErrorCodes.PING_ERROR_MISSING_ZONE_ID;	
			if (ordinal == PING_ERROR_PLAYER_NOT_FOUND.ordinal)	return ErrorCodes.PING_ERROR_PLAYER_NOT_FOUND;	
			if (ordinal == PING_ERROR_CANNOT_PING_YOURSELF.ordinal)	return ErrorCodes.PING_ERROR_CANNOT_PING_YOURSELF;	
			if (ordinal == PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN.ordinal)	return ErrorCodes.PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN;	
			if (ordinal == SCORING_TABLE_UNKNOWN.ordinal)	return ErrorCodes.SCORING_TABLE_UNKNOWN;	
			if (ordinal == SCORING_TARGET_NAME_INVALID.ordinal)	return ErrorCodes.SCORING_TARGET_NAME_INVALID;	
			// This last branch, for 275, is the 276th test. Any number that gets past it, such as
			// 276 or -1, falls through to the throw below. A value added later without its own
			// branch in this list would fall through the same way even though its field exists.
			if (ordinal == SCORING_CHEATING_NOT_ALLOWED.ordinal)	return ErrorCodes.SCORING_CHEATING_NOT_ALLOWED;	
			// Reached only when no declared ordinal matches. Callers decoding untrusted or
			// newer-server numbers must be ready for this exception.
			throw new System.ArgumentException("No ErrorCodes value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Maps a name back to its instance. The match is exact and case-sensitive, so "no_error"
		/// does not find NO_ERROR. A null name throws NullReferenceException on the first Equals
		/// call, before any comparison.
		/// </summary>
		public static ErrorCodes byName(string name)
		{
			// The match uses string.Equals(string), so nothing trims or normalises the input
			// first: " NO_ERROR" or "NO_ERROR " with a space does not match and ends in the
			// exception. Like byOrdinal, the scan costs one comparison per value before the match,
			// so NO_ERROR costs one and SCORING_CHEATING_NOT_ALLOWED costs 276.
			if (name.Equals(ErrorCodes.NO_ERROR.name))	return ErrorCodes.NO_ERROR;		
			// The right-hand side is each value's name property, which returns _name, so matching
			// follows the constructor literal. Renaming a field without changing its literal
			// leaves byName accepting only the old text.
			if (name.Equals(ErrorCodes.PING_HANDLER_VALUE.name))	return ErrorCodes.PING_HANDLER_VALUE;		
			if (name.Equals(ErrorCodes.ILLEGAL_CLIENT_COMMAND.name))	return ErrorCodes.ILLEGAL_CLIENT_COMMAND;		
			if (name.Equals(ErrorCodes.INVALID_COMMAND_FOR_TARGET_ISLAND.name))	return ErrorCodes.INVALID_COMMAND_FOR_TARGET_ISLAND;		
			if (name.Equals(ErrorCodes.COMMAND_NOT_HANDLED.name))	return ErrorCodes.COMMAND_NOT_HANDLED;		
			if (name.Equals(ErrorCodes.ILLEGAL_VALUE.name))	return ErrorCodes.ILLEGAL_VALUE;		
			if (name.Equals(ErrorCodes.CHEAT_NO_CHEAT_ACCOUNT.name))	return ErrorCodes.CHEAT_NO_CHEAT_ACCOUNT;		
			if (name.Equals(ErrorCodes.INVALID_BUILD_POS.name))	return ErrorCodes.INVALID_BUILD_POS;		
			if (name.Equals(ErrorCodes.MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT.name))	return ErrorCodes.MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT;		
			if (name.Equals(ErrorCodes.PLAYER_CANNOT_AFFORD_BUILDING.name))	return ErrorCodes.PLAYER_CANNOT_AFFORD_BUILDING;		
			if (name.Equals(ErrorCodes.PLAYER_DOES_NOT_OWN_ITEM.name))	return ErrorCodes.PLAYER_DOES_NOT_OWN_ITEM;		
			if (name.Equals(ErrorCodes.SHOP_ITEM_NOT_FOUND.name))	return ErrorCodes.SHOP_ITEM_NOT_FOUND;		
			if (name.Equals(ErrorCodes.SHOP_ITEM_LIMIT_REACHED.name))	return ErrorCodes.SHOP_ITEM_LIMIT_REACHED;		
			if (name.Equals(ErrorCodes.SHOP_ITEM_COULD_NOT_AFFORD.name))	return ErrorCodes.SHOP_ITEM_COULD_NOT_AFFORD;		
			if (name.Equals(ErrorCodes.UNAVAILABLE_AVATAR_PART.name))	return ErrorCodes.UNAVAILABLE_AVATAR_PART;		
			if (name.Equals(ErrorCodes.FERTILITY_NOT_AVAILABLE.name))	return ErrorCodes.FERTILITY_NOT_AVAILABLE;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_AFFORDABLE.name))	return ErrorCodes.UPGRADE_NOT_AFFORDABLE;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY.name))	return ErrorCodes.UPGRADE_NOT_READY;		
			if (name.Equals(ErrorCodes.UPGRADE_CANNOT_BE_PURCHASED.name))	return ErrorCodes.UPGRADE_CANNOT_BE_PURCHASED;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY_MISSING_INHABITANTS.name))	return ErrorCodes.UPGRADE_NOT_READY_MISSING_INHABITANTS;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY_MISSING_NEEDS.name))	return ErrorCodes.UPGRADE_NOT_READY_MISSING_NEEDS;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED.name))	return ErrorCodes.UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT.name))	return ErrorCodes.UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY_NOT_ENABLED.name))	return ErrorCodes.UPGRADE_NOT_READY_NOT_ENABLED;		
			if (name.Equals(ErrorCodes.UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA.name))	return ErrorCodes.UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA;		
			// "GENERAL_ERROR" matches here on the 26th test and so never reaches
			// ABANDON_ISLAND_FAIL_GENERAL_ERROR. That name contains the same text, but Equals
			// compares whole strings, not substrings.
			if (name.Equals(ErrorCodes.GENERAL_ERROR.name))	return ErrorCodes.GENERAL_ERROR;		
			if (name.Equals(ErrorCodes.INVALID_GRID_POS.name))	return ErrorCodes.INVALID_GRID_POS;		
			if (name.Equals(ErrorCodes.SET_STREET_INVALID_PATH.name))	return ErrorCodes.SET_STREET_INVALID_PATH;		
			if (name.Equals(ErrorCodes.SET_STREET_OUTSIDE_MAP.name))	return ErrorCodes.SET_STREET_OUTSIDE_MAP;		
			if (name.Equals(ErrorCodes.SET_STREET_SECTOR_NOT_EXPLORED.name))	return ErrorCodes.SET_STREET_SECTOR_NOT_EXPLORED;		
			if (name.Equals(ErrorCodes.SET_STREET_INVALID_STREET_DEFINITION.name))	return ErrorCodes.SET_STREET_INVALID_STREET_DEFINITION;		
			if (name.Equals(ErrorCodes.SET_STREET_NOT_ENOUGH_GOODS.name))	return ErrorCodes.SET_STREET_NOT_ENOUGH_GOODS;		
			if (name.Equals(ErrorCodes.SET_STREET_GRID_BLOCKED.name))	return ErrorCodes.SET_STREET_GRID_BLOCKED;		
			// "PLACE_IS_BLOCKED" stops here, and "PLACE_IS_BLOCKED_BY_BUILDING" fails here and
			// matches on the next test. Order between these related names does not change the
			// result, because only an identical string matches.
			if (name.Equals(ErrorCodes.PLACE_IS_BLOCKED.name))	return ErrorCodes.PLACE_IS_BLOCKED;		
			if (name.Equals(ErrorCodes.PLACE_IS_BLOCKED_BY_BUILDING.name))	return ErrorCodes.PLACE_IS_BLOCKED_BY_BUILDING;		
			if (name.Equals(ErrorCodes.PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST.name))	return ErrorCodes.PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST;		
			if (name.Equals(ErrorCodes.PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM.name))	return ErrorCodes.PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM;		
			if (name.Equals(ErrorCodes.SHOP_ITEM_NOT_PURCHASEABLE.name))	return ErrorCodes.SHOP_ITEM_NOT_PURCHASEABLE;		
			if (name.Equals(ErrorCodes.SECTOR_PREREQUISITED_FAILED.name))	return ErrorCodes.SECTOR_PREREQUISITED_FAILED;		
			if (name.Equals(ErrorCodes.SECTOR_ALREADY_DISCOVERED.name))	return ErrorCodes.SECTOR_ALREADY_DISCOVERED;		
			if (name.Equals(ErrorCodes.SECTOR_DISCOVERY_IN_PROGRESS.name))	return ErrorCodes.SECTOR_DISCOVERY_IN_PROGRESS;		
			if (name.Equals(ErrorCodes.NOT_ENOUGH_RESOURCES.name))	return ErrorCodes.NOT_ENOUGH_RESOURCES;		
			if (name.Equals(ErrorCodes.COULD_NOT_WITHDRAW_HARD_CURRENCY.name))	return ErrorCodes.COULD_NOT_WITHDRAW_HARD_CURRENCY;		
			if (name.Equals(ErrorCodes.COULD_NOT_WITHDRAW_RESOURCES.name))	return ErrorCodes.COULD_NOT_WITHDRAW_RESOURCES;		
			if (name.Equals(ErrorCodes.SERVER_ZONE_INIT_FAILED.name))	return ErrorCodes.SERVER_ZONE_INIT_FAILED;		
			if (name.Equals(ErrorCodes.SERVER_NO_VALID_SESSION.name))	return ErrorCodes.SERVER_NO_VALID_SESSION;		
			if (name.Equals(ErrorCodes.TASK_TYPE_INVALID.name))	return ErrorCodes.TASK_TYPE_INVALID;		
			// byName accepts exactly the spelling stored in each declaration's literal, so
			// "TASK_NOT_AVAIABLE" matches here and any other spelling of this name falls through
			// to the exception.
			if (name.Equals(ErrorCodes.TASK_NOT_AVAIABLE.name))	return ErrorCodes.TASK_NOT_AVAIABLE;		
			if (name.Equals(ErrorCodes.TASK_INVALID_ACTOR.name))	return ErrorCodes.TASK_INVALID_ACTOR;		
			if (name.Equals(ErrorCodes.TASK_ACTOR_OCCUPIED.name))	return ErrorCodes.TASK_ACTOR_OCCUPIED;		
			if (name.Equals(ErrorCodes.TASK_ACTOR_NOT_FOUND.name))	return ErrorCodes.TASK_ACTOR_NOT_FOUND;		
			if (name.Equals(ErrorCodes.TASK_NOT_FOUND.name))	return ErrorCodes.TASK_NOT_FOUND;		
			if (name.Equals(ErrorCodes.TASK_ERROR_CREATING_JAVA_CLASS.name))	return ErrorCodes.TASK_ERROR_CREATING_JAVA_CLASS;		
			if (name.Equals(ErrorCodes.TASK_DUPLICATE_CLAIM.name))	return ErrorCodes.TASK_DUPLICATE_CLAIM;		
			if (name.Equals(ErrorCodes.TASK_CANNOT_AFFORD.name))	return ErrorCodes.TASK_CANNOT_AFFORD;		
			if (name.Equals(ErrorCodes.MAIL_NOT_SENT.name))	return ErrorCodes.MAIL_NOT_SENT;		
			if (name.Equals(ErrorCodes.MAIL_NOT_FOUND.name))	return ErrorCodes.MAIL_NOT_FOUND;		
			if (name.Equals(ErrorCodes.ZONE_IS_LOCK.name))	return ErrorCodes.ZONE_IS_LOCK;		
			if (name.Equals(ErrorCodes.PIER_NOT_FOUND.name))	return ErrorCodes.PIER_NOT_FOUND;		
			if (name.Equals(ErrorCodes.PIER_NOT_UPGRADEABLE.name))	return ErrorCodes.PIER_NOT_UPGRADEABLE;		
			if (name.Equals(ErrorCodes.PIER_SLOT_IS_OCCUPIED.name))	return ErrorCodes.PIER_SLOT_IS_OCCUPIED;		
			if (name.Equals(ErrorCodes.PIER_INVALID_PIER_BUILDING.name))	return ErrorCodes.PIER_INVALID_PIER_BUILDING;		
			if (name.Equals(ErrorCodes.PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE.name))	return ErrorCodes.PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE;		
			if (name.Equals(ErrorCodes.PIER_BLOCKED_BY_SHIP.name))	return ErrorCodes.PIER_BLOCKED_BY_SHIP;		
			if (name.Equals(ErrorCodes.PIER_BLOCKED_BY_TRADE.name))	return ErrorCodes.PIER_BLOCKED_BY_TRADE;		
			if (name.Equals(ErrorCodes.PIER_BLOCKED_BY_GOODS.name))	return ErrorCodes.PIER_BLOCKED_BY_GOODS;		
			if (name.Equals(ErrorCodes.AVATAR_CREATION_FAILED.name))	return ErrorCodes.AVATAR_CREATION_FAILED;		
			if (name.Equals(ErrorCodes.ITEM_NOT_FOUND.name))	return ErrorCodes.ITEM_NOT_FOUND;		
			if (name.Equals(ErrorCodes.ITEM_AMOUNT_IS_TOO_SMALL.name))	return ErrorCodes.ITEM_AMOUNT_IS_TOO_SMALL;		
			if (name.Equals(ErrorCodes.ITEM_IS_IN_USE.name))	return ErrorCodes.ITEM_IS_IN_USE;		
			if (name.Equals(ErrorCodes.ITEM_LIMITATION_REACHED.name))	return ErrorCodes.ITEM_LIMITATION_REACHED;		
			if (name.Equals(ErrorCodes.TRADE_NOT_FOUND.name))	return ErrorCodes.TRADE_NOT_FOUND;		
			// "TRADE_TO_LESS_GOODS" matches here as ordinal 72. The longer "TRADE_TOO_LESS_GOODS"
			// fails this test and matches later as 87, so the two strings always give different
			// objects.
			if (name.Equals(ErrorCodes.TRADE_TO_LESS_GOODS.name))	return ErrorCodes.TRADE_TO_LESS_GOODS;		
			if (name.Equals(ErrorCodes.TRADE_IS_LOCKED.name))	return ErrorCodes.TRADE_IS_LOCKED;		
			if (name.Equals(ErrorCodes.TRADE_INVALID_ACCEPT.name))	return ErrorCodes.TRADE_INVALID_ACCEPT;		
			if (name.Equals(ErrorCodes.TRADE_SHIP_MISSING.name))	return ErrorCodes.TRADE_SHIP_MISSING;		
			if (name.Equals(ErrorCodes.TRADE_SHIP_DOUBLE_DEFINED.name))	return ErrorCodes.TRADE_SHIP_DOUBLE_DEFINED;		
			if (name.Equals(ErrorCodes.TRADE_CONTAINER_IS_BLOCKED_BY_TRADE.name))	return ErrorCodes.TRADE_CONTAINER_IS_BLOCKED_BY_TRADE;		
			if (name.Equals(ErrorCodes.TRADE_CONTAINER_GOOD_IS_NOT_DEFINED.name))	return ErrorCodes.TRADE_CONTAINER_GOOD_IS_NOT_DEFINED;		
			if (name.Equals(ErrorCodes.TRADE_CONTAINER_IS_TIME_LOCKED.name))	return ErrorCodes.TRADE_CONTAINER_IS_TIME_LOCKED;		
			if (name.Equals(ErrorCodes.TRADE_ILLEGAL_GOOD.name))	return ErrorCodes.TRADE_ILLEGAL_GOOD;		
			if (name.Equals(ErrorCodes.TRADE_ILLEGAL_AMOUNT.name))	return ErrorCodes.TRADE_ILLEGAL_AMOUNT;		
			if (name.Equals(ErrorCodes.TRADE_ILLEGAL_COSTS.name))	return ErrorCodes.TRADE_ILLEGAL_COSTS;		
			if (name.Equals(ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING.name))	return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;		
			if (name.Equals(ErrorCodes.TRADE_ILLEGAL_OR_MISSING_SHIP.name))	return ErrorCodes.TRADE_ILLEGAL_OR_MISSING_SHIP;		
			if (name.Equals(ErrorCodes.TRADE_CONTAINER_IS_IN_USE.name))	return ErrorCodes.TRADE_CONTAINER_IS_IN_USE;		
			if (name.Equals(ErrorCodes.TRADE_TOO_LESS_COINS.name))	return ErrorCodes.TRADE_TOO_LESS_COINS;		
			if (name.Equals(ErrorCodes.TRADE_TOO_LESS_GOODS.name))	return ErrorCodes.TRADE_TOO_LESS_GOODS;		
			if (name.Equals(ErrorCodes.TRADE_MISSING_RIGHTS.name))	return ErrorCodes.TRADE_MISSING_RIGHTS;		
			if (name.Equals(ErrorCodes.TRADE_SERVICE_MAINTENANCE.name))	return ErrorCodes.TRADE_SERVICE_MAINTENANCE;		
			if (name.Equals(ErrorCodes.TRADE_INVALID_GOOD_FOR_SHIP.name))	return ErrorCodes.TRADE_INVALID_GOOD_FOR_SHIP;		
			if (name.Equals(ErrorCodes.FRIEND_CANNOT_FRIEND_YOURSELF.name))	return ErrorCodes.FRIEND_CANNOT_FRIEND_YOURSELF;		
			if (name.Equals(ErrorCodes.FRIEND_NOT_FOUND.name))	return ErrorCodes.FRIEND_NOT_FOUND;		
			if (name.Equals(ErrorCodes.FRIEND_ALREADY_IN_LIST.name))	return ErrorCodes.FRIEND_ALREADY_IN_LIST;		
			if (name.Equals(ErrorCodes.ABANDON_ISLAND_FAIL_CURRENT_ZONE.name))	return ErrorCodes.ABANDON_ISLAND_FAIL_CURRENT_ZONE;		
			if (name.Equals(ErrorCodes.ABANDON_ISLAND_FAIL_HOMEZONE.name))	return ErrorCodes.ABANDON_ISLAND_FAIL_HOMEZONE;		
			if (name.Equals(ErrorCodes.ABANDON_ISLAND_FAIL_GENERAL_ERROR.name))	return ErrorCodes.ABANDON_ISLAND_FAIL_GENERAL_ERROR;		
			if (name.Equals(ErrorCodes.ABANDON_ISLAND_FAIL_HAS_TRADES.name))	return ErrorCodes.ABANDON_ISLAND_FAIL_HAS_TRADES;		
			if (name.Equals(ErrorCodes.ABANDON_ISLAND_FAIL_HAS_SHIPS.name))	return ErrorCodes.ABANDON_ISLAND_FAIL_HAS_SHIPS;		
			if (name.Equals(ErrorCodes.ABANDON_ISLAND_FAIL_HAS_TRANSFERS.name))	return ErrorCodes.ABANDON_ISLAND_FAIL_HAS_TRANSFERS;		
			if (name.Equals(ErrorCodes.ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS.name))	return ErrorCodes.ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS;		
			if (name.Equals(ErrorCodes.ISLAND_NOT_FOUND.name))	return ErrorCodes.ISLAND_NOT_FOUND;		
			if (name.Equals(ErrorCodes.SINGLETON_BUILDING_ALREADY_PLACED.name))	return ErrorCodes.SINGLETON_BUILDING_ALREADY_PLACED;		
			// "ONLY_ON_HOMEZONE" matches on the 104th test. A lowercase or mixed-case form fails
			// this and every other test and ends in the exception.
			if (name.Equals(ErrorCodes.ONLY_ON_HOMEZONE.name))	return ErrorCodes.ONLY_ON_HOMEZONE;		
			if (name.Equals(ErrorCodes.MISSING_ACHIEVEMENT.name))	return ErrorCodes.MISSING_ACHIEVEMENT;		
			if (name.Equals(ErrorCodes.MAX_LEVEL_REACHED.name))	return ErrorCodes.MAX_LEVEL_REACHED;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT.name))	return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME.name))	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE.name))	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_MISMATCHING_CIVLEVEL.name))	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_CIVLEVEL;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET.name))	return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY.name))	return ErrorCodes.ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE.name))	return ErrorCodes.ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NO_DEPOSIT_PRESENT.name))	return ErrorCodes.ITEM_APPLIANCE_NO_DEPOSIT_PRESENT;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME.name))	return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_TARGET_IS_IN_USE.name))	return ErrorCodes.ITEM_APPLIANCE_TARGET_IS_IN_USE;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_HAS_EFFECTS.name))	return ErrorCodes.ITEM_APPLIANCE_HAS_EFFECTS;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_UNKNOWN_DESTINATION.name))	return ErrorCodes.ITEM_APPLIANCE_UNKNOWN_DESTINATION;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND.name))	return ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_ILLEGAL_TARGET.name))	return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_TARGET;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NOT_ON_NPC_ISLAND.name))	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_NPC_ISLAND;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND.name))	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE.name))	return ErrorCodes.ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_STORAGE_FULL.name))	return ErrorCodes.ITEM_APPLIANCE_STORAGE_FULL;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT.name))	return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT.name))	return ErrorCodes.ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_TARGET_IS_PRODUCING.name))	return ErrorCodes.ITEM_APPLIANCE_TARGET_IS_PRODUCING;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED.name))	return ErrorCodes.ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NO_EFFECT.name))	return ErrorCodes.ITEM_APPLIANCE_NO_EFFECT;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NOT_ON_OWN_ZONE.name))	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_OWN_ZONE;		
			if (name.Equals(ErrorCodes.ITEM_APPLIANCE_NOT_ON_OWN_ISLAND.name))	return ErrorCodes.ITEM_APPLIANCE_NOT_ON_OWN_ISLAND;		
			if (name.Equals(ErrorCodes.ITEM_DEFINITION_NOT_LIMITED.name))	return ErrorCodes.ITEM_DEFINITION_NOT_LIMITED;		
			if (name.Equals(ErrorCodes.SHIP_NOT_FOUND.name))	return ErrorCodes.SHIP_NOT_FOUND;		
			if (name.Equals(ErrorCodes.SHIP_BLOCKED_BY_TASK.name))	return ErrorCodes.SHIP_BLOCKED_BY_TASK;		
			if (name.Equals(ErrorCodes.SHIP_UNKNOWN_TYPE.name))	return ErrorCodes.SHIP_UNKNOWN_TYPE;		
			if (name.Equals(ErrorCodes.SHIP_NOT_ENOUGH_SHIP_POINTS.name))	return ErrorCodes.SHIP_NOT_ENOUGH_SHIP_POINTS;		
			// "USER_KICKED" is found on the 137th test; USER_BANNED and USER_RESET follow
			// directly, so all three cost about the same to look up.
			if (name.Equals(ErrorCodes.USER_KICKED.name))	return ErrorCodes.USER_KICKED;		
			if (name.Equals(ErrorCodes.USER_BANNED.name))	return ErrorCodes.USER_BANNED;		
			if (name.Equals(ErrorCodes.USER_RESET.name))	return ErrorCodes.USER_RESET;		
			if (name.Equals(ErrorCodes.NO_ASCENSION_RIGHTS_TO_ADD.name))	return ErrorCodes.NO_ASCENSION_RIGHTS_TO_ADD;		
			if (name.Equals(ErrorCodes.SHIP_TASK_NOT_ALLOWED.name))	return ErrorCodes.SHIP_TASK_NOT_ALLOWED;		
			if (name.Equals(ErrorCodes.START_QUEST_POOL_FAILED_ALREADY_RUNNING.name))	return ErrorCodes.START_QUEST_POOL_FAILED_ALREADY_RUNNING;		
			if (name.Equals(ErrorCodes.START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER.name))	return ErrorCodes.START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER;		
			if (name.Equals(ErrorCodes.START_QUEST_POOL_FAILED_INVALID_POOL_NAME.name))	return ErrorCodes.START_QUEST_POOL_FAILED_INVALID_POOL_NAME;		
			if (name.Equals(ErrorCodes.START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND.name))	return ErrorCodes.START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND;		
			if (name.Equals(ErrorCodes.START_QUEST_FAILED_POOL_NOT_RUNNING.name))	return ErrorCodes.START_QUEST_FAILED_POOL_NOT_RUNNING;		
			if (name.Equals(ErrorCodes.START_QUEST_FAILED_QUEST_NOT_FOUND.name))	return ErrorCodes.START_QUEST_FAILED_QUEST_NOT_FOUND;		
			if (name.Equals(ErrorCodes.START_QUEST_FAILED_ISLAND_NOT_FOUND.name))	return ErrorCodes.START_QUEST_FAILED_ISLAND_NOT_FOUND;		
			if (name.Equals(ErrorCodes.STOP_POOL_FAILED_INVALID_POOL_NAME.name))	return ErrorCodes.STOP_POOL_FAILED_INVALID_POOL_NAME;		
			if (name.Equals(ErrorCodes.STOP_POOL_FAILED_POOL_IS_NOT_RUNNING.name))	return ErrorCodes.STOP_POOL_FAILED_POOL_IS_NOT_RUNNING;		
			if (name.Equals(ErrorCodes.STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED.name))	return ErrorCodes.STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED;		
			if (name.Equals(ErrorCodes.NPC_UNKNOWN.name))	return ErrorCodes.NPC_UNKNOWN;		
			if (name.Equals(ErrorCodes.NPC_NOT_VISITABLE.name))	return ErrorCodes.NPC_NOT_VISITABLE;		
			if (name.Equals(ErrorCodes.NPC_INVALID_MAP_NAME.name))	return ErrorCodes.NPC_INVALID_MAP_NAME;		
			if (name.Equals(ErrorCodes.UNABLE_TO_CREATE_ISLAND.name))	return ErrorCodes.UNABLE_TO_CREATE_ISLAND;		
			if (name.Equals(ErrorCodes.MOVE_BUILDING_NOT_FOUND.name))	return ErrorCodes.MOVE_BUILDING_NOT_FOUND;		
			if (name.Equals(ErrorCodes.MOVE_BUILDING_NOT_MOVEABLE.name))	return ErrorCodes.MOVE_BUILDING_NOT_MOVEABLE;		
			if (name.Equals(ErrorCodes.MOVE_INVALID_POSITION.name))	return ErrorCodes.MOVE_INVALID_POSITION;		
			if (name.Equals(ErrorCodes.MOVE_CANNOT_AFFORD.name))	return ErrorCodes.MOVE_CANNOT_AFFORD;		
			if (name.Equals(ErrorCodes.BUILDING_CANNOT_BE_ERASED.name))	return ErrorCodes.BUILDING_CANNOT_BE_ERASED;		
			if (name.Equals(ErrorCodes.ATTACHEMENT_NOT_FOUND.name))	return ErrorCodes.ATTACHEMENT_NOT_FOUND;		
			if (name.Equals(ErrorCodes.QUEST_NOT_FOUND.name))	return ErrorCodes.QUEST_NOT_FOUND;		
			if (name.Equals(ErrorCodes.ENTITY_ID_NOT_FOUND.name))	return ErrorCodes.ENTITY_ID_NOT_FOUND;		
			if (name.Equals(ErrorCodes.NO_FREE_ISLAND_SLOT.name))	return ErrorCodes.NO_FREE_ISLAND_SLOT;		
			if (name.Equals(ErrorCodes.SHOP_ITEM_PLAYERLEVEL_TOO_LOW.name))	return ErrorCodes.SHOP_ITEM_PLAYERLEVEL_TOO_LOW;		
			if (name.Equals(ErrorCodes.SHOP_ITEM_MISSING_ACHIEVEMENT.name))	return ErrorCodes.SHOP_ITEM_MISSING_ACHIEVEMENT;		
			if (name.Equals(ErrorCodes.UNSUPPORTED_CLIENT_LANGUAGE.name))	return ErrorCodes.UNSUPPORTED_CLIENT_LANGUAGE;		
			if (name.Equals(ErrorCodes.RELOAD_ISLAND.name))	return ErrorCodes.RELOAD_ISLAND;		
			if (name.Equals(ErrorCodes.INVALID_ITEM_PRODUCTION_FACILITY.name))	return ErrorCodes.INVALID_ITEM_PRODUCTION_FACILITY;		
			if (name.Equals(ErrorCodes.PRODUCTION_FACILITY_IS_BUSY.name))	return ErrorCodes.PRODUCTION_FACILITY_IS_BUSY;		
			if (name.Equals(ErrorCodes.PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS.name))	return ErrorCodes.PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS;		
			if (name.Equals(ErrorCodes.PRODUCTION_ITEM_IS_NOT_PRODUCIBLE.name))	return ErrorCodes.PRODUCTION_ITEM_IS_NOT_PRODUCIBLE;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_NO_NPC.name))	return ErrorCodes.PLAYER_VISIT_NO_NPC;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_PLAYER_DID_NOT_EXISTS.name))	return ErrorCodes.PLAYER_VISIT_PLAYER_DID_NOT_EXISTS;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_ALREADY_VISITING.name))	return ErrorCodes.PLAYER_VISIT_ALREADY_VISITING;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_MISSING_PERMISSION.name))	return ErrorCodes.PLAYER_VISIT_MISSING_PERMISSION;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_ERROR_LOADING_ISLAND.name))	return ErrorCodes.PLAYER_VISIT_ERROR_LOADING_ISLAND;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_ZONE_INITIALIZING_ONGOING.name))	return ErrorCodes.PLAYER_VISIT_ZONE_INITIALIZING_ONGOING;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_CANNOT_VISIT_YOURSELF.name))	return ErrorCodes.PLAYER_VISIT_CANNOT_VISIT_YOURSELF;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN.name))	return ErrorCodes.PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_ISLAND_DID_NOT_EXIST.name))	return ErrorCodes.PLAYER_VISIT_ISLAND_DID_NOT_EXIST;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_SERVICE_MAINTENANCE.name))	return ErrorCodes.PLAYER_VISIT_SERVICE_MAINTENANCE;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY.name))	return ErrorCodes.PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_ZONE_LOCKED.name))	return ErrorCodes.PLAYER_VISIT_ZONE_LOCKED;		
			if (name.Equals(ErrorCodes.PLAYER_VISIT_ZONE_NOT_ACCESSABLE.name))	return ErrorCodes.PLAYER_VISIT_ZONE_NOT_ACCESSABLE;		
			if (name.Equals(ErrorCodes.NOT_VISITING.name))	return ErrorCodes.NOT_VISITING;		
			if (name.Equals(ErrorCodes.CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION.name))	return ErrorCodes.CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION;		
			if (name.Equals(ErrorCodes.PLAYER_HAS_GUILD.name))	return ErrorCodes.PLAYER_HAS_GUILD;		
			if (name.Equals(ErrorCodes.INVALID_GUILD_NAME.name))	return ErrorCodes.INVALID_GUILD_NAME;		
			if (name.Equals(ErrorCodes.INVALID_TAG_NAME.name))	return ErrorCodes.INVALID_TAG_NAME;		
			if (name.Equals(ErrorCodes.PLAYER_HAS_NO_GUILD.name))	return ErrorCodes.PLAYER_HAS_NO_GUILD;		
			// "MISSING_PERMISSION" matches here. "GUILD_MISSING_PERMISSIONS" and
			// "PLAYER_VISIT_MISSING_PERMISSION" each match only their own branch, so none of the
			// three strings can return another's value.
			if (name.Equals(ErrorCodes.MISSING_PERMISSION.name))	return ErrorCodes.MISSING_PERMISSION;		
			if (name.Equals(ErrorCodes.NOT_A_MEMBER.name))	return ErrorCodes.NOT_A_MEMBER;		
			if (name.Equals(ErrorCodes.GUILD_FULL.name))	return ErrorCodes.GUILD_FULL;		
			if (name.Equals(ErrorCodes.ACTOR_NOT_MEMBER.name))	return ErrorCodes.ACTOR_NOT_MEMBER;		
			if (name.Equals(ErrorCodes.GUILD_NAME_USED.name))	return ErrorCodes.GUILD_NAME_USED;		
			if (name.Equals(ErrorCodes.GUILD_TAG_USED.name))	return ErrorCodes.GUILD_TAG_USED;		
			if (name.Equals(ErrorCodes.GUILD_MISSING_PERMISSIONS.name))	return ErrorCodes.GUILD_MISSING_PERMISSIONS;		
			if (name.Equals(ErrorCodes.GUILD_NOT_FOUND.name))	return ErrorCodes.GUILD_NOT_FOUND;		
			if (name.Equals(ErrorCodes.GUILD_IS_DISBANDED.name))	return ErrorCodes.GUILD_IS_DISBANDED;		
			if (name.Equals(ErrorCodes.GUILD_IS_NOT_DISBANDED.name))	return ErrorCodes.GUILD_IS_NOT_DISBANDED;		
			if (name.Equals(ErrorCodes.GUILD_NOTHING_CHANGED.name))	return ErrorCodes.GUILD_NOTHING_CHANGED;		
			if (name.Equals(ErrorCodes.GUILD_NO_GUILDHALL.name))	return ErrorCodes.GUILD_NO_GUILDHALL;		
			if (name.Equals(ErrorCodes.TOO_MUCH_NAME_LETTERS.name))	return ErrorCodes.TOO_MUCH_NAME_LETTERS;		
			if (name.Equals(ErrorCodes.TOO_MUCH_TAG_LETTERS.name))	return ErrorCodes.TOO_MUCH_TAG_LETTERS;		
			if (name.Equals(ErrorCodes.NOT_ENOUGH_NAME_LETTERS.name))	return ErrorCodes.NOT_ENOUGH_NAME_LETTERS;		
			if (name.Equals(ErrorCodes.NOT_ENOUGH_TAG_LETTERS.name))	return ErrorCodes.NOT_ENOUGH_TAG_LETTERS;		
			if (name.Equals(ErrorCodes.MAX_TAG_LETTERS_REACHED.name))	return ErrorCodes.MAX_TAG_LETTERS_REACHED;		
			if (name.Equals(ErrorCodes.ALREADY_MEMBER.name))	return ErrorCodes.ALREADY_MEMBER;		
			if (name.Equals(ErrorCodes.MAX_SLOTS_REACHED.name))	return ErrorCodes.MAX_SLOTS_REACHED;		
			if (name.Equals(ErrorCodes.ADMIN_CANNOT_LEAVE_GUILD.name))	return ErrorCodes.ADMIN_CANNOT_LEAVE_GUILD;		
			if (name.Equals(ErrorCodes.DISBAND_DATE_IN_PAST.name))	return ErrorCodes.DISBAND_DATE_IN_PAST;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_NOT_FOUND.name))	return ErrorCodes.ADVENTURE_ERROR_NOT_FOUND;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_TOO_MUCH_ADVENTURES.name))	return ErrorCodes.ADVENTURE_ERROR_TOO_MUCH_ADVENTURES;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_CREATING_PENDING_ISLAND.name))	return ErrorCodes.ADVENTURE_ERROR_CREATING_PENDING_ISLAND;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_CREATING_ISLAND.name))	return ErrorCodes.ADVENTURE_ERROR_CREATING_ISLAND;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING.name))	return ErrorCodes.ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_DID_NOT_EXIST.name))	return ErrorCodes.ADVENTURE_ERROR_DID_NOT_EXIST;		
			if (name.Equals(ErrorCodes.ADVENTURE_ERROR_EVENT_HAS_ENDED.name))	return ErrorCodes.ADVENTURE_ERROR_EVENT_HAS_ENDED;		
			if (name.Equals(ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_USERID.name))	return ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_USERID;		
			if (name.Equals(ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID.name))	return ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID;		
			if (name.Equals(ErrorCodes.GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID.name))	return ErrorCodes.GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID;		
			if (name.Equals(ErrorCodes.GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT.name))	return ErrorCodes.GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT;		
			if (name.Equals(ErrorCodes.GAMESERVER_ZONE_STARTUP_PREVENTED.name))	return ErrorCodes.GAMESERVER_ZONE_STARTUP_PREVENTED;		
			if (name.Equals(ErrorCodes.NO_STEP_TO_EXPLORE.name))	return ErrorCodes.NO_STEP_TO_EXPLORE;		
			if (name.Equals(ErrorCodes.EXPLORATION_STEP_DISCOVERY_IN_PROGRESS.name))	return ErrorCodes.EXPLORATION_STEP_DISCOVERY_IN_PROGRESS;		
			if (name.Equals(ErrorCodes.EXPLORATION_STEP_ALREADY_DISCOVERED.name))	return ErrorCodes.EXPLORATION_STEP_ALREADY_DISCOVERED;		
			if (name.Equals(ErrorCodes.EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED.name))	return ErrorCodes.EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED;		
			if (name.Equals(ErrorCodes.EXPLORATION_STEP_DISCOVERY_NOT_STARTED.name))	return ErrorCodes.EXPLORATION_STEP_DISCOVERY_NOT_STARTED;		
			if (name.Equals(ErrorCodes.INVALID_EXPLORATION_SPOT_ID.name))	return ErrorCodes.INVALID_EXPLORATION_SPOT_ID;		
			if (name.Equals(ErrorCodes.INVALID_ENTITY_ID.name))	return ErrorCodes.INVALID_ENTITY_ID;		
			if (name.Equals(ErrorCodes.DELETE_ITEM_ERROR_NOT_FOUND.name))	return ErrorCodes.DELETE_ITEM_ERROR_NOT_FOUND;		
			if (name.Equals(ErrorCodes.DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER.name))	return ErrorCodes.DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER;		
			if (name.Equals(ErrorCodes.DELETE_ITEM_ERROR_USED.name))	return ErrorCodes.DELETE_ITEM_ERROR_USED;		
			if (name.Equals(ErrorCodes.LOGIN_REWARD_NOT_AVAILABLE.name))	return ErrorCodes.LOGIN_REWARD_NOT_AVAILABLE;		
			if (name.Equals(ErrorCodes.LOGIN_REWARD_NO_MISSED_LOGINS.name))	return ErrorCodes.LOGIN_REWARD_NO_MISSED_LOGINS;		
			if (name.Equals(ErrorCodes.BUILDING_IS_DISABLED_AT_THE_MOMENT.name))	return ErrorCodes.BUILDING_IS_DISABLED_AT_THE_MOMENT;		
			if (name.Equals(ErrorCodes.SLOT_DOES_NOT_EXIST.name))	return ErrorCodes.SLOT_DOES_NOT_EXIST;		
			// SLOT_ALREADY_FILLED (238) matches here and SLOT_ALREADY_OCCUPIED (250) matches its
			// own later branch. The two names are not interchangeable as input.
			if (name.Equals(ErrorCodes.SLOT_ALREADY_FILLED.name))	return ErrorCodes.SLOT_ALREADY_FILLED;		
			if (name.Equals(ErrorCodes.SLOT_ALREADY_UNLOCKED.name))	return ErrorCodes.SLOT_ALREADY_UNLOCKED;		
			if (name.Equals(ErrorCodes.SLOT_NOT_UNLOCKED.name))	return ErrorCodes.SLOT_NOT_UNLOCKED;		
			if (name.Equals(ErrorCodes.NOT_ENOUGH_SLOT_CAPACITY.name))	return ErrorCodes.NOT_ENOUGH_SLOT_CAPACITY;		
			if (name.Equals(ErrorCodes.NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY.name))	return ErrorCodes.NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY;		
			if (name.Equals(ErrorCodes.MONUMENT_DOES_NOT_EXIST.name))	return ErrorCodes.MONUMENT_DOES_NOT_EXIST;		
			if (name.Equals(ErrorCodes.MONUMENT_NOT_IN_CONSTRUCTION.name))	return ErrorCodes.MONUMENT_NOT_IN_CONSTRUCTION;		
			if (name.Equals(ErrorCodes.MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE.name))	return ErrorCodes.MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE;		
			if (name.Equals(ErrorCodes.MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION.name))	return ErrorCodes.MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION;		
			if (name.Equals(ErrorCodes.MONUMENT_NO_ENOUGH_GOODS_TO_SKIP.name))	return ErrorCodes.MONUMENT_NO_ENOUGH_GOODS_TO_SKIP;		
			if (name.Equals(ErrorCodes.HELP_REQUEST_ONLY_FRIEND_OR_GUILD.name))	return ErrorCodes.HELP_REQUEST_ONLY_FRIEND_OR_GUILD;		
			if (name.Equals(ErrorCodes.PLAYER_DOES_NOT_EXIST.name))	return ErrorCodes.PLAYER_DOES_NOT_EXIST;		
			if (name.Equals(ErrorCodes.SLOT_ALREADY_OCCUPIED.name))	return ErrorCodes.SLOT_ALREADY_OCCUPIED;		
			if (name.Equals(ErrorCodes.SLOT_NOT_OCCUPIED.name))	return ErrorCodes.SLOT_NOT_OCCUPIED;		
			if (name.Equals(ErrorCodes.CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF.name))	return ErrorCodes.CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF;		
			if (name.Equals(ErrorCodes.MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT.name))	return ErrorCodes.MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT;		
			if (name.Equals(ErrorCodes.PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING.name))	return ErrorCodes.PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING;		
			if (name.Equals(ErrorCodes.CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME.name))	return ErrorCodes.CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME;		
			if (name.Equals(ErrorCodes.LEAF_DOES_NOT_EXIST.name))	return ErrorCodes.LEAF_DOES_NOT_EXIST;		
			if (name.Equals(ErrorCodes.LEAF_NO_MORE_CHARGE_TO_UNLOCK.name))	return ErrorCodes.LEAF_NO_MORE_CHARGE_TO_UNLOCK;		
			if (name.Equals(ErrorCodes.LEAF_NOT_UNLOCKABLE.name))	return ErrorCodes.LEAF_NOT_UNLOCKABLE;		
			if (name.Equals(ErrorCodes.INVALID_QUEST_USER_RESPONSE.name))	return ErrorCodes.INVALID_QUEST_USER_RESPONSE;		
			if (name.Equals(ErrorCodes.PAY_QUEST_TRIGGER_NOTHING_TO_PAY.name))	return ErrorCodes.PAY_QUEST_TRIGGER_NOTHING_TO_PAY;		
			if (name.Equals(ErrorCodes.ITEMPRODUCTION_NOT_ABORTABLE.name))	return ErrorCodes.ITEMPRODUCTION_NOT_ABORTABLE;		
			// "ZONE_CRASH" matches on the 263rd test. This list follows declaration order, so a
			// name's position here is its ordinal plus one.
			if (name.Equals(ErrorCodes.ZONE_CRASH.name))	return ErrorCodes.ZONE_CRASH;		
			if (name.Equals(ErrorCodes.MYSTERY_BOX_LOOTTABLE_NOT_FOUND.name))	return ErrorCodes.MYSTERY_BOX_LOOTTABLE_NOT_FOUND;		
			if (name.Equals(ErrorCodes.MYSTERY_BOX_REWARD_NOT_FOUND.name))	return ErrorCodes.MYSTERY_BOX_REWARD_NOT_FOUND;		
			if (name.Equals(ErrorCodes.MYSTERY_BOX_NOT_FOUND.name))	return ErrorCodes.MYSTERY_BOX_NOT_FOUND;		
			if (name.Equals(ErrorCodes.MYSTERY_BOX_ALREADY_OPEN.name))	return ErrorCodes.MYSTERY_BOX_ALREADY_OPEN;		
			if (name.Equals(ErrorCodes.TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP.name))	return ErrorCodes.TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP;		
			if (name.Equals(ErrorCodes.TRANSFER_ROUTE_IS_MISSING.name))	return ErrorCodes.TRANSFER_ROUTE_IS_MISSING;		
			if (name.Equals(ErrorCodes.PING_ERROR_MISSING_ZONE_ID.name))	return ErrorCodes.PING_ERROR_MISSING_ZONE_ID;		
			if (name.Equals(ErrorCodes.PING_ERROR_PLAYER_NOT_FOUND.name))	return ErrorCodes.PING_ERROR_PLAYER_NOT_FOUND;		
			if (name.Equals(ErrorCodes.PING_ERROR_CANNOT_PING_YOURSELF.name))	return ErrorCodes.PING_ERROR_CANNOT_PING_YOURSELF;		
			if (name.Equals(ErrorCodes.PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN.name))	return ErrorCodes.PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN;		
			if (name.Equals(ErrorCodes.SCORING_TABLE_UNKNOWN.name))	return ErrorCodes.SCORING_TABLE_UNKNOWN;		
			if (name.Equals(ErrorCodes.SCORING_TARGET_NAME_INVALID.name))	return ErrorCodes.SCORING_TARGET_NAME_INVALID;		
			// The last test, the 276th, is for the highest ordinal. Any string that gets past it,
			// including an empty one or a name known only to the other side, reaches the throw
			// below.
			if (name.Equals(ErrorCodes.SCORING_CHEATING_NOT_ALLOWED.name))	return ErrorCodes.SCORING_CHEATING_NOT_ALLOWED;		
			// Reached only when the name matches no declared value, for example an empty string or
			// a code added on the other end only.
			throw new System.ArgumentException("No ErrorCodes value found for name " + name);
		}

		/// <summary>
		/// Builds the table that values() returns. The slot index equals the value's ordinal, so
		/// values()[e.ordinal] == e holds for all 276 entries.
		/// </summary>
		private static flash.Vector<ErrorCodes> makeEnumValues()
		{
			// The length is the count of values and must be raised whenever one is added. Writing
			// to index 276 or higher would fail, and a length too large leaves null slots at the
			// end.
			flash.Vector<ErrorCodes> enumValues = new flash.Vector<ErrorCodes>(276);
			// The slot index here is a literal typed separately from the ordinal in the
			// declaration, and nothing ties the two together, so both have to be changed together.
			// Slot 0 holds NO_ERROR, whose ordinal is 0.
			enumValues[0] = NO_ERROR;
			// These reads run while the type's static fields are still being set up. They see
			// finished objects only because every value field is declared above sEnumValues, and
			// C# runs static initializers in textual order.
			enumValues[1] = PING_HANDLER_VALUE;
			enumValues[2] = ILLEGAL_CLIENT_COMMAND;
			enumValues[3] = INVALID_COMMAND_FOR_TARGET_ISLAND;
			enumValues[4] = COMMAND_NOT_HANDLED;
			enumValues[5] = ILLEGAL_VALUE;
			enumValues[6] = CHEAT_NO_CHEAT_ACCOUNT;
			enumValues[7] = INVALID_BUILD_POS;
			enumValues[8] = MINE_TYPE_BUILDING_IS_NOT_PLACED_ON_DEPOSIT;
			enumValues[9] = PLAYER_CANNOT_AFFORD_BUILDING;
			enumValues[10] = PLAYER_DOES_NOT_OWN_ITEM;
			enumValues[11] = SHOP_ITEM_NOT_FOUND;
			enumValues[12] = SHOP_ITEM_LIMIT_REACHED;
			enumValues[13] = SHOP_ITEM_COULD_NOT_AFFORD;
			enumValues[14] = UNAVAILABLE_AVATAR_PART;
			enumValues[15] = FERTILITY_NOT_AVAILABLE;
			enumValues[16] = UPGRADE_NOT_AFFORDABLE;
			enumValues[17] = UPGRADE_NOT_READY;
			enumValues[18] = UPGRADE_CANNOT_BE_PURCHASED;
			enumValues[19] = UPGRADE_NOT_READY_MISSING_INHABITANTS;
			enumValues[20] = UPGRADE_NOT_READY_MISSING_NEEDS;
			enumValues[21] = UPGRADE_NOT_READY_NEEDS_NOT_FULLFILLED;
			enumValues[22] = UPGRADE_NOT_READY_NO_ASCENSION_RIGHTS_LEFT;
			enumValues[23] = UPGRADE_NOT_READY_NOT_ENABLED;
			enumValues[24] = UPGRADE_NOT_READY_MISSING_CONSUMPTION_AREA;
			// Slot 25 gets GENERAL_ERROR, matching its ordinal 25, so values()[25] and
			// byOrdinal(25) return the same reference.
			enumValues[25] = GENERAL_ERROR;
			enumValues[26] = INVALID_GRID_POS;
			enumValues[27] = SET_STREET_INVALID_PATH;
			enumValues[28] = SET_STREET_OUTSIDE_MAP;
			enumValues[29] = SET_STREET_SECTOR_NOT_EXPLORED;
			enumValues[30] = SET_STREET_INVALID_STREET_DEFINITION;
			enumValues[31] = SET_STREET_NOT_ENOUGH_GOODS;
			enumValues[32] = SET_STREET_GRID_BLOCKED;
			enumValues[33] = PLACE_IS_BLOCKED;
			enumValues[34] = PLACE_IS_BLOCKED_BY_BUILDING;
			enumValues[35] = PLACE_IS_BLOCKED_BY_BUILDING_IN_LIST;
			enumValues[36] = PLACE_IS_BLOCKED_BY_BLOCKING_SYSTEM;
			enumValues[37] = SHOP_ITEM_NOT_PURCHASEABLE;
			enumValues[38] = SECTOR_PREREQUISITED_FAILED;
			enumValues[39] = SECTOR_ALREADY_DISCOVERED;
			enumValues[40] = SECTOR_DISCOVERY_IN_PROGRESS;
			enumValues[41] = NOT_ENOUGH_RESOURCES;
			enumValues[42] = COULD_NOT_WITHDRAW_HARD_CURRENCY;
			enumValues[43] = COULD_NOT_WITHDRAW_RESOURCES;
			enumValues[44] = SERVER_ZONE_INIT_FAILED;
			enumValues[45] = SERVER_NO_VALID_SESSION;
			enumValues[46] = TASK_TYPE_INVALID;
			enumValues[47] = TASK_NOT_AVAIABLE;
			enumValues[48] = TASK_INVALID_ACTOR;
			enumValues[49] = TASK_ACTOR_OCCUPIED;
			enumValues[50] = TASK_ACTOR_NOT_FOUND;
			enumValues[51] = TASK_NOT_FOUND;
			enumValues[52] = TASK_ERROR_CREATING_JAVA_CLASS;
			enumValues[53] = TASK_DUPLICATE_CLAIM;
			enumValues[54] = TASK_CANNOT_AFFORD;
			enumValues[55] = MAIL_NOT_SENT;
			enumValues[56] = MAIL_NOT_FOUND;
			enumValues[57] = ZONE_IS_LOCK;
			enumValues[58] = PIER_NOT_FOUND;
			enumValues[59] = PIER_NOT_UPGRADEABLE;
			enumValues[60] = PIER_SLOT_IS_OCCUPIED;
			enumValues[61] = PIER_INVALID_PIER_BUILDING;
			enumValues[62] = PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE;
			enumValues[63] = PIER_BLOCKED_BY_SHIP;
			enumValues[64] = PIER_BLOCKED_BY_TRADE;
			enumValues[65] = PIER_BLOCKED_BY_GOODS;
			enumValues[66] = AVATAR_CREATION_FAILED;
			enumValues[67] = ITEM_NOT_FOUND;
			enumValues[68] = ITEM_AMOUNT_IS_TOO_SMALL;
			enumValues[69] = ITEM_IS_IN_USE;
			enumValues[70] = ITEM_LIMITATION_REACHED;
			// Slot 71 begins the TRADE_ run, which fills slots 71 through 90 in the same order as
			// the field declarations.
			enumValues[71] = TRADE_NOT_FOUND;
			enumValues[72] = TRADE_TO_LESS_GOODS;
			enumValues[73] = TRADE_IS_LOCKED;
			enumValues[74] = TRADE_INVALID_ACCEPT;
			enumValues[75] = TRADE_SHIP_MISSING;
			enumValues[76] = TRADE_SHIP_DOUBLE_DEFINED;
			enumValues[77] = TRADE_CONTAINER_IS_BLOCKED_BY_TRADE;
			enumValues[78] = TRADE_CONTAINER_GOOD_IS_NOT_DEFINED;
			enumValues[79] = TRADE_CONTAINER_IS_TIME_LOCKED;
			enumValues[80] = TRADE_ILLEGAL_GOOD;
			enumValues[81] = TRADE_ILLEGAL_AMOUNT;
			enumValues[82] = TRADE_ILLEGAL_COSTS;
			enumValues[83] = TRADE_CONTAINER_INVALID_OR_MISSING;
			enumValues[84] = TRADE_ILLEGAL_OR_MISSING_SHIP;
			enumValues[85] = TRADE_CONTAINER_IS_IN_USE;
			enumValues[86] = TRADE_TOO_LESS_COINS;
			enumValues[87] = TRADE_TOO_LESS_GOODS;
			enumValues[88] = TRADE_MISSING_RIGHTS;
			enumValues[89] = TRADE_SERVICE_MAINTENANCE;
			enumValues[90] = TRADE_INVALID_GOOD_FOR_SHIP;
			enumValues[91] = FRIEND_CANNOT_FRIEND_YOURSELF;
			enumValues[92] = FRIEND_NOT_FOUND;
			enumValues[93] = FRIEND_ALREADY_IN_LIST;
			enumValues[94] = ABANDON_ISLAND_FAIL_CURRENT_ZONE;
			enumValues[95] = ABANDON_ISLAND_FAIL_HOMEZONE;
			enumValues[96] = ABANDON_ISLAND_FAIL_GENERAL_ERROR;
			enumValues[97] = ABANDON_ISLAND_FAIL_HAS_TRADES;
			enumValues[98] = ABANDON_ISLAND_FAIL_HAS_SHIPS;
			enumValues[99] = ABANDON_ISLAND_FAIL_HAS_TRANSFERS;
			// Slot 100 holds ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS, ordinal 100; slot and
			// ordinal agree here as they do in every assignment of this method.
			enumValues[100] = ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS;
			enumValues[101] = ISLAND_NOT_FOUND;
			enumValues[102] = SINGLETON_BUILDING_ALREADY_PLACED;
			enumValues[103] = ONLY_ON_HOMEZONE;
			enumValues[104] = MISSING_ACHIEVEMENT;
			enumValues[105] = MAX_LEVEL_REACHED;
			enumValues[106] = ITEM_APPLIANCE_NO_BUILDING_PRESENT;
			enumValues[107] = ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME;
			enumValues[108] = ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
			enumValues[109] = ITEM_APPLIANCE_MISMATCHING_CIVLEVEL;
			enumValues[110] = ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;
			enumValues[111] = ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY;
			enumValues[112] = ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE;
			enumValues[113] = ITEM_APPLIANCE_NO_DEPOSIT_PRESENT;
			enumValues[114] = ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME;
			enumValues[115] = ITEM_APPLIANCE_TARGET_IS_IN_USE;
			enumValues[116] = ITEM_APPLIANCE_HAS_EFFECTS;
			enumValues[117] = ITEM_APPLIANCE_UNKNOWN_DESTINATION;
			enumValues[118] = ITEM_APPLIANCE_MISSING_ISLAND;
			enumValues[119] = ITEM_APPLIANCE_ILLEGAL_TARGET;
			enumValues[120] = ITEM_APPLIANCE_NOT_ON_NPC_ISLAND;
			enumValues[121] = ITEM_APPLIANCE_NOT_ON_FRIEND_ISLAND;
			enumValues[122] = ITEM_APPLIANCE_UNKNOWN_ACTIONTYPE;
			enumValues[123] = ITEM_APPLIANCE_STORAGE_FULL;
			enumValues[124] = ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT;
			enumValues[125] = ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT;
			enumValues[126] = ITEM_APPLIANCE_TARGET_IS_PRODUCING;
			enumValues[127] = ITEM_APPLIANCE_ACTION_IS_CURRENTLY_DISABLED;
			enumValues[128] = ITEM_APPLIANCE_NO_EFFECT;
			enumValues[129] = ITEM_APPLIANCE_NOT_ON_OWN_ZONE;
			enumValues[130] = ITEM_APPLIANCE_NOT_ON_OWN_ISLAND;
			enumValues[131] = ITEM_DEFINITION_NOT_LIMITED;
			enumValues[132] = SHIP_NOT_FOUND;
			enumValues[133] = SHIP_BLOCKED_BY_TASK;
			enumValues[134] = SHIP_UNKNOWN_TYPE;
			enumValues[135] = SHIP_NOT_ENOUGH_SHIP_POINTS;
			// Slots 136 to 138 hold USER_KICKED, USER_BANNED and USER_RESET, matching ordinals 136
			// to 138.
			enumValues[136] = USER_KICKED;
			enumValues[137] = USER_BANNED;
			enumValues[138] = USER_RESET;
			enumValues[139] = NO_ASCENSION_RIGHTS_TO_ADD;
			enumValues[140] = SHIP_TASK_NOT_ALLOWED;
			enumValues[141] = START_QUEST_POOL_FAILED_ALREADY_RUNNING;
			enumValues[142] = START_QUEST_POOL_FAILED_WAITING_FOR_PRETRIGGER;
			enumValues[143] = START_QUEST_POOL_FAILED_INVALID_POOL_NAME;
			enumValues[144] = START_QUEST_POOL_FAILED_ISLAND_NOT_FOUND;
			enumValues[145] = START_QUEST_FAILED_POOL_NOT_RUNNING;
			enumValues[146] = START_QUEST_FAILED_QUEST_NOT_FOUND;
			enumValues[147] = START_QUEST_FAILED_ISLAND_NOT_FOUND;
			enumValues[148] = STOP_POOL_FAILED_INVALID_POOL_NAME;
			enumValues[149] = STOP_POOL_FAILED_POOL_IS_NOT_RUNNING;
			enumValues[150] = STOP_POOL_FAILED_POOL_IS_ALREADY_FINISHED;
			enumValues[151] = NPC_UNKNOWN;
			enumValues[152] = NPC_NOT_VISITABLE;
			enumValues[153] = NPC_INVALID_MAP_NAME;
			enumValues[154] = UNABLE_TO_CREATE_ISLAND;
			enumValues[155] = MOVE_BUILDING_NOT_FOUND;
			enumValues[156] = MOVE_BUILDING_NOT_MOVEABLE;
			enumValues[157] = MOVE_INVALID_POSITION;
			enumValues[158] = MOVE_CANNOT_AFFORD;
			enumValues[159] = BUILDING_CANNOT_BE_ERASED;
			enumValues[160] = ATTACHEMENT_NOT_FOUND;
			enumValues[161] = QUEST_NOT_FOUND;
			enumValues[162] = ENTITY_ID_NOT_FOUND;
			enumValues[163] = NO_FREE_ISLAND_SLOT;
			enumValues[164] = SHOP_ITEM_PLAYERLEVEL_TOO_LOW;
			enumValues[165] = SHOP_ITEM_MISSING_ACHIEVEMENT;
			enumValues[166] = UNSUPPORTED_CLIENT_LANGUAGE;
			// Slot 167 is RELOAD_ISLAND, ordinal 167. If a declaration's ordinal and its slot here
			// ever differed, values()[n] and byOrdinal(n) would return different objects for the
			// same n.
			enumValues[167] = RELOAD_ISLAND;
			enumValues[168] = INVALID_ITEM_PRODUCTION_FACILITY;
			enumValues[169] = PRODUCTION_FACILITY_IS_BUSY;
			enumValues[170] = PRODUCTION_FACILITY_HAS_NO_PRODUCTION_IN_PROGRESS;
			enumValues[171] = PRODUCTION_ITEM_IS_NOT_PRODUCIBLE;
			enumValues[172] = PLAYER_VISIT_NO_NPC;
			enumValues[173] = PLAYER_VISIT_PLAYER_DID_NOT_EXISTS;
			enumValues[174] = PLAYER_VISIT_ALREADY_VISITING;
			enumValues[175] = PLAYER_VISIT_MISSING_PERMISSION;
			enumValues[176] = PLAYER_VISIT_ERROR_LOADING_ISLAND;
			enumValues[177] = PLAYER_VISIT_ZONE_INITIALIZING_ONGOING;
			enumValues[178] = PLAYER_VISIT_CANNOT_VISIT_YOURSELF;
			enumValues[179] = PLAYER_VISIT_PLAYER_HAS_NEVER_LOGGED_IN;
			enumValues[180] = PLAYER_VISIT_ISLAND_DID_NOT_EXIST;
			enumValues[181] = PLAYER_VISIT_SERVICE_MAINTENANCE;
			enumValues[182] = PLAYER_VISIT_SERVICE_BUSY_PLEASE_RETRY;
			enumValues[183] = PLAYER_VISIT_ZONE_LOCKED;
			enumValues[184] = PLAYER_VISIT_ZONE_NOT_ACCESSABLE;
			enumValues[185] = NOT_VISITING;
			enumValues[186] = CIV_LEVEL_NOT_ELIGIBLE_FOR_ASCENTION;
			enumValues[187] = PLAYER_HAS_GUILD;
			enumValues[188] = INVALID_GUILD_NAME;
			enumValues[189] = INVALID_TAG_NAME;
			enumValues[190] = PLAYER_HAS_NO_GUILD;
			enumValues[191] = MISSING_PERMISSION;
			enumValues[192] = NOT_A_MEMBER;
			enumValues[193] = GUILD_FULL;
			enumValues[194] = ACTOR_NOT_MEMBER;
			enumValues[195] = GUILD_NAME_USED;
			enumValues[196] = GUILD_TAG_USED;
			enumValues[197] = GUILD_MISSING_PERMISSIONS;
			enumValues[198] = GUILD_NOT_FOUND;
			enumValues[199] = GUILD_IS_DISBANDED;
			enumValues[200] = GUILD_IS_NOT_DISBANDED;
			enumValues[201] = GUILD_NOTHING_CHANGED;
			enumValues[202] = GUILD_NO_GUILDHALL;
			enumValues[203] = TOO_MUCH_NAME_LETTERS;
			enumValues[204] = TOO_MUCH_TAG_LETTERS;
			enumValues[205] = NOT_ENOUGH_NAME_LETTERS;
			enumValues[206] = NOT_ENOUGH_TAG_LETTERS;
			enumValues[207] = MAX_TAG_LETTERS_REACHED;
			enumValues[208] = ALREADY_MEMBER;
			enumValues[209] = MAX_SLOTS_REACHED;
			enumValues[210] = ADMIN_CANNOT_LEAVE_GUILD;
			enumValues[211] = DISBAND_DATE_IN_PAST;
			enumValues[212] = ADVENTURE_ERROR_NOT_FOUND;
			enumValues[213] = ADVENTURE_ERROR_TOO_MUCH_ADVENTURES;
			enumValues[214] = ADVENTURE_ERROR_CREATING_PENDING_ISLAND;
			enumValues[215] = ADVENTURE_ERROR_CREATING_ISLAND;
			enumValues[216] = ADVENTURE_ERROR_ADVENTURE_IS_ALREADY_RUNNING;
			enumValues[217] = ADVENTURE_ERROR_DID_NOT_EXIST;
			enumValues[218] = ADVENTURE_ERROR_EVENT_HAS_ENDED;
			enumValues[219] = GAMESERVER_SESSION_ERROR_ILLEGAL_USERID;
			enumValues[220] = GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID;
			enumValues[221] = GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID;
			enumValues[222] = GAMESERVER_INTERNAL_SESSION_EXPIRED_REQUEST_TIMEOUT;
			enumValues[223] = GAMESERVER_ZONE_STARTUP_PREVENTED;
			enumValues[224] = NO_STEP_TO_EXPLORE;
			enumValues[225] = EXPLORATION_STEP_DISCOVERY_IN_PROGRESS;
			enumValues[226] = EXPLORATION_STEP_ALREADY_DISCOVERED;
			enumValues[227] = EXPLORATION_STEP_REWARD_WAITING_TO_BE_CLAIMED;
			enumValues[228] = EXPLORATION_STEP_DISCOVERY_NOT_STARTED;
			enumValues[229] = INVALID_EXPLORATION_SPOT_ID;
			enumValues[230] = INVALID_ENTITY_ID;
			enumValues[231] = DELETE_ITEM_ERROR_NOT_FOUND;
			enumValues[232] = DELETE_ITEM_ERROR_CLIENT_VERSION_DIFFERS_FROM_SERVER;
			enumValues[233] = DELETE_ITEM_ERROR_USED;
			enumValues[234] = LOGIN_REWARD_NOT_AVAILABLE;
			enumValues[235] = LOGIN_REWARD_NO_MISSED_LOGINS;
			enumValues[236] = BUILDING_IS_DISABLED_AT_THE_MOMENT;
			enumValues[237] = SLOT_DOES_NOT_EXIST;
			enumValues[238] = SLOT_ALREADY_FILLED;
			enumValues[239] = SLOT_ALREADY_UNLOCKED;
			enumValues[240] = SLOT_NOT_UNLOCKED;
			enumValues[241] = NOT_ENOUGH_SLOT_CAPACITY;
			enumValues[242] = NOT_ENOUGH_INTERNAL_STORAGE_CAPACITY;
			enumValues[243] = MONUMENT_DOES_NOT_EXIST;
			enumValues[244] = MONUMENT_NOT_IN_CONSTRUCTION;
			enumValues[245] = MONUMENT_CONSTRUCTION_NO_BUILDUP_PHASE;
			enumValues[246] = MONUMENT_PHASE_NOT_READY_FOR_FINALIZATION;
			enumValues[247] = MONUMENT_NO_ENOUGH_GOODS_TO_SKIP;
			enumValues[248] = HELP_REQUEST_ONLY_FRIEND_OR_GUILD;
			enumValues[249] = PLAYER_DOES_NOT_EXIST;
			enumValues[250] = SLOT_ALREADY_OCCUPIED;
			enumValues[251] = SLOT_NOT_OCCUPIED;
			enumValues[252] = CANNOT_USE_MONUMENT_CONSTRUCTOR_ON_YOURSELF;
			enumValues[253] = MAX_ONE_CONSTRUCTOR_PER_PERSON_PER_MONUMENT;
			enumValues[254] = PAY_RUBIES_FOR_GOODS_AMOUNT_NOT_MATCHING;
			// Slots 255 and 256 are filled like any others. The vector length of 276 already
			// covers them, and no step here depends on the slot value itself.
			enumValues[255] = CAN_ONLY_BUILD_ONE_MONUMENT_AT_A_TIME;
			enumValues[256] = LEAF_DOES_NOT_EXIST;
			enumValues[257] = LEAF_NO_MORE_CHARGE_TO_UNLOCK;
			enumValues[258] = LEAF_NOT_UNLOCKABLE;
			enumValues[259] = INVALID_QUEST_USER_RESPONSE;
			enumValues[260] = PAY_QUEST_TRIGGER_NOTHING_TO_PAY;
			enumValues[261] = ITEMPRODUCTION_NOT_ABORTABLE;
			enumValues[262] = ZONE_CRASH;
			enumValues[263] = MYSTERY_BOX_LOOTTABLE_NOT_FOUND;
			enumValues[264] = MYSTERY_BOX_REWARD_NOT_FOUND;
			enumValues[265] = MYSTERY_BOX_NOT_FOUND;
			enumValues[266] = MYSTERY_BOX_ALREADY_OPEN;
			enumValues[267] = TRANSFER_INVALID_GOOD_CATEGORY_FOR_SHIP;
			enumValues[268] = TRANSFER_ROUTE_IS_MISSING;
			enumValues[269] = PING_ERROR_MISSING_ZONE_ID;
			enumValues[270] = PING_ERROR_PLAYER_NOT_FOUND;
			enumValues[271] = PING_ERROR_CANNOT_PING_YOURSELF;
			enumValues[272] = PING_ERROR_PLAYER_HAS_NEVER_LOGGED_IN;
			enumValues[273] = SCORING_TABLE_UNKNOWN;
			enumValues[274] = SCORING_TARGET_NAME_INVALID;
			// Slot 275 is the highest index written, one less than the length of 276, so every
			// slot from 0 to 275 receives a value exactly once.
			enumValues[275] = SCORING_CHEATING_NOT_ALLOWED;
			// The finished vector is stored in sEnumValues by its field initializer. This method
			// is private and called only from there, so it runs once per type load and every
			// values() call sees the same result.
			return enumValues;
		}

		/// <summary>
		/// Returns the one shared vector, not a copy, so a caller that writes into it changes the
		/// table for every later caller.
		/// </summary>
		public static flash.Vector<ErrorCodes> values()
		{
			// Indexing the returned vector by ordinal reaches a value directly, instead of up to
			// 276 comparisons in byOrdinal. An index outside 0 to 275 is handled by the vector,
			// not by byOrdinal's ArgumentException.
			return sEnumValues;
		}

		
		/// <summary>
		/// Returns the same text as name, so the text form can be passed back to byName.
		/// </summary>
		public override string toString()
		{
			// Because this overrides the base toString, a caller holding the value as its base
			// type still gets the name back.
			return this._name;
		}
		
		/// <summary>
		/// The property is get-only and reads a readonly field, so a value's text cannot change
		/// after construction, and byName results stay stable for the life of the process.
		/// </summary>
		public string name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// This is the number Equals compares and each byOrdinal branch tests against. It is
		/// get-only, so no caller can shift a value to another slot of values().
		/// </summary>
		public int ordinal
		{
			get
			{
				return this._ordinal;
			}
		}

		/// <summary>
		/// Every one of the 276 values returns the same class here, so this result tells a caller
		/// which class to use but nothing about which value it holds.
		/// </summary>
		public System.Type serializationType()
		{
			return typeof(ErrorCodes);
		}

		/// <summary>
		/// Each value is a shared singleton, so duplicating returns the same instance. Copying it
		/// would break reference comparisons.
		/// </summary>
		public VODynamicType duplicate()
		{
			// The return type is VODynamicType, so a caller that wants an ErrorCodes back must
			// cast. That cast always succeeds here, because the object returned is the original
			// value.
			return this;
		}
		
		/// <summary>
		/// Always false, because duplicate never makes a new object.
		/// </summary>
		public bool isDuplicated()
		{
			// There is no per-instance flag behind this result, so it stays false for every value,
			// including one obtained through duplicate.
			return false;
		}
		/// <summary>
		/// Writes nothing. The externalizable form of this type carries no fields, so the value's
		/// identity is not kept by this method itself.
		/// </summary>
		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}
		
		/// <summary>
		/// Reads nothing and leaves the instance unchanged. The fields are readonly and cannot be
		/// set here anyway.
		/// </summary>
		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}
	}

}
