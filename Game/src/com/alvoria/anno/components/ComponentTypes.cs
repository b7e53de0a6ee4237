/*
 * Defines a closed set of component kinds as shared, immutable instances, each carrying a name, a
 * contiguous ordinal from 0 to 100 and a persist id with gaps. Code that holds a number or a
 * string gets the shared instance back through byOrdinal, byPersistId or byName. Each of these
 * checks every kind in declaration order and throws ArgumentException when nothing matches. During
 * static initialization the kind fields are built first, and then sEnumValues collects them into a
 * vector indexed by ordinal, which values() hands out. Equality compares ordinals and toString
 * returns the name, while duplication and AMF3 externalization carry no state, so each kind stays
 * a single object.
 */
namespace com.alvoria.anno.components
{
	using FluorineFx.AMF3;

	/// <summary>
	/// Fixed set of component kinds, each with a name, an ordinal and a persist id. Instances exist
	/// only as the static fields below because the constructor is private, so kinds can be compared
	/// by reference as well as through Equals.
	/// </summary>
	public class ComponentTypes
		: flash.Object
		, FluorineFx.AMF3.IExternalizable
		, Duplicable
		, VODynamicType	, System.IEquatable<ComponentTypes>
	{
		/// <summary>
		/// Set once by the constructor and read through name. byName compares input strings against
		/// it and toString returns it, so this string is the text form of a kind that can be turned
		/// back into the kind.
		/// </summary>
		private readonly string _name;
		/// <summary>
		/// Read through ordinal. It is the slot of this kind in the values() vector, the key
		/// byOrdinal matches, and the only field Equals looks at.
		/// </summary>
		private readonly int _ordinal;
		/// <summary>
		/// Read through persistId and matched only by byPersistId. Unlike the ordinal it does not
		/// index the vector, so for most kinds it cannot be used as a position.
		/// </summary>
		private readonly int __persistId;
		

		/// <summary>
		/// Private so that no kinds can be made beyond the static fields. The name is expected to
		/// match the field name, since byName looks kinds up by that string.
		/// </summary>
		private ComponentTypes(string name, int ordinal, int persistId)
		{
			// The constructor checks nothing. Unique names, ordinals and persist ids depend
			// entirely on the declarations below, and if two kinds shared an ordinal, byOrdinal
			// would return whichever of them is checked first.
			_name = name;
			// The ordinal given here must equal the index used for this kind in makeEnumValues.
			// The two are written separately, and nothing ties them together at run time.
			_ordinal = ordinal;
			__persistId = persistId;
		}

		/// <summary>
		/// Equality rests on ordinal alone, so two kinds that share an ordinal would count as equal
		/// even if their names or persist ids differ. A null argument returns false. GetHashCode is
		/// not overridden here, so any hash-based use must not assume it agrees with this method.
		/// </summary>
		public bool Equals(ComponentTypes other)
		{
			// ReferenceEquals keeps the null test independent of any == operator, and && stops
			// before other.ordinal is read, so a null argument returns false instead of throwing.
			// Example: ISLAND_DATA.Equals(ECONOMIC_STATISTICS) compares 3 with 4 and returns
			// false.
			return !object.ReferenceEquals(other, null) && ordinal == other.ordinal;
		}
		
		/// <summary>
		/// The ordinal is the position of the kind in values() and must stay contiguous from 0. The
		/// persist id is a separate number with gaps; for example, ISLAND_DATA has ordinal 3 and
		/// persist id 4. A new kind needs a fresh ordinal, a fresh persist id, and matching entries
		/// in byOrdinal, byName, byPersistId and makeEnumValues.
		/// </summary>
		public static readonly ComponentTypes UNDEFINED_COMPONENT = new ComponentTypes("UNDEFINED_COMPONENT", 0, 0);
		/// <summary>
		/// For this kind and the next, ordinal and persist id are equal. Code that mixes the two up
		/// still finds the right kind here, and goes wrong only from ISLAND_DATA onward.
		/// </summary>
		public static readonly ComponentTypes INFLUENCE_AREA = new ComponentTypes("INFLUENCE_AREA", 1, 1);
		/// <summary>
		/// This is the last kind whose ordinal and persist id coincide. No kind declares persist id
		/// 3.
		/// </summary>
		public static readonly ComponentTypes INFLUENCE_AREA_REQUEST = new ComponentTypes("INFLUENCE_AREA_REQUEST", 2, 2);
		/// <summary>
		/// The persist id skips 3 here, so from this kind on, ordinal and persist id differ.
		/// Converting between them needs byPersistId or byOrdinal, not arithmetic.
		/// </summary>
		public static readonly ComponentTypes ISLAND_DATA = new ComponentTypes("ISLAND_DATA", 3, 4);
		/// <summary>
		/// From ISLAND_DATA through TRANSFER_ROUTE_ENTRY the persist id is the ordinal plus 1, as
		/// here: ordinal 4, persist id 5.
		/// </summary>
		public static readonly ComponentTypes ECONOMIC_STATISTICS = new ComponentTypes("ECONOMIC_STATISTICS", 4, 5);
		public static readonly ComponentTypes ZONE_DATA = new ComponentTypes("ZONE_DATA", 5, 6);
		public static readonly ComponentTypes PENDING_ISLAND = new ComponentTypes("PENDING_ISLAND", 6, 7);
		public static readonly ComponentTypes DEPOSIT = new ComponentTypes("DEPOSIT", 7, 8);
		public static readonly ComponentTypes INFLUENCE_CACHE = new ComponentTypes("INFLUENCE_CACHE", 8, 9);
		public static readonly ComponentTypes PASSIVE_INFLUENCE_CACHE = new ComponentTypes("PASSIVE_INFLUENCE_CACHE", 9, 10);
		public static readonly ComponentTypes ISLAND_OVERVIEW = new ComponentTypes("ISLAND_OVERVIEW", 10, 11);
		public static readonly ComponentTypes GOODS_CONTAINER = new ComponentTypes("GOODS_CONTAINER", 11, 12);
		public static readonly ComponentTypes PRODUCTION = new ComponentTypes("PRODUCTION", 12, 13);
		public static readonly ComponentTypes BUILDING = new ComponentTypes("BUILDING", 13, 14);
		public static readonly ComponentTypes STREET_LIST = new ComponentTypes("STREET_LIST", 14, 15);
		public static readonly ComponentTypes QUEST_POOL = new ComponentTypes("QUEST_POOL", 15, 16);
		public static readonly ComponentTypes QUEST = new ComponentTypes("QUEST", 16, 17);
		public static readonly ComponentTypes ACHIEVEMENT = new ComponentTypes("ACHIEVEMENT", 17, 18);
		public static readonly ComponentTypes TRIGGER = new ComponentTypes("TRIGGER", 18, 19);
		public static readonly ComponentTypes REWARD = new ComponentTypes("REWARD", 19, 20);
		public static readonly ComponentTypes SECTOR = new ComponentTypes("SECTOR", 20, 21);
		public static readonly ComponentTypes TASK = new ComponentTypes("TASK", 21, 22);
		public static readonly ComponentTypes TRANSFER_ROUTE = new ComponentTypes("TRANSFER_ROUTE", 22, 23);
		public static readonly ComponentTypes TRANSFER_ROUTE_ISLAND = new ComponentTypes("TRANSFER_ROUTE_ISLAND", 23, 24);
		/// <summary>
		/// This is the last kind with an offset of 1 (ordinal 24, persist id 25). The next declared
		/// persist id jumps to 27.
		/// </summary>
		public static readonly ComponentTypes TRANSFER_ROUTE_ENTRY = new ComponentTypes("TRANSFER_ROUTE_ENTRY", 24, 25);
		/// <summary>
		/// The persist id skips 26, which widens the gap: for POPULATION the ordinal is 25 but the
		/// persist id is 27.
		/// </summary>
		public static readonly ComponentTypes POPULATION = new ComponentTypes("POPULATION", 25, 27);
		/// <summary>
		/// NEED keeps the offset of 2 that POPULATION started (26 and 28), and
		/// POPULATION_CONSUMPTION follows with 27 and 29.
		/// </summary>
		public static readonly ComponentTypes NEED = new ComponentTypes("NEED", 26, 28);
		public static readonly ComponentTypes POPULATION_CONSUMPTION = new ComponentTypes("POPULATION_CONSUMPTION", 27, 29);
		/// <summary>
		/// Persist id 30 is skipped before this kind, so the offset grows to 3: ordinal 28, persist
		/// id 31.
		/// </summary>
		public static readonly ComponentTypes INHABITANT = new ComponentTypes("INHABITANT", 28, 31);
		/// <summary>
		/// Persist id 32 is skipped, making the offset 4. That offset holds from here through
		/// INTERSERVER_TEXT_NOTIFICATION, with ordinal 41 and persist id 45.
		/// </summary>
		public static readonly ComponentTypes ITEM = new ComponentTypes("ITEM", 29, 33);
		public static readonly ComponentTypes ITEM_APPLIANCE = new ComponentTypes("ITEM_APPLIANCE", 30, 34);
		public static readonly ComponentTypes TRANSPORTER = new ComponentTypes("TRANSPORTER", 31, 35);
		public static readonly ComponentTypes SHIP = new ComponentTypes("SHIP", 32, 36);
		public static readonly ComponentTypes SHIP_SLOT = new ComponentTypes("SHIP_SLOT", 33, 37);
		public static readonly ComponentTypes SERVER_STATE = new ComponentTypes("SERVER_STATE", 34, 38);
		public static readonly ComponentTypes PLAYER = new ComponentTypes("PLAYER", 35, 39);
		public static readonly ComponentTypes AVATAR_UNLOCK_PART = new ComponentTypes("AVATAR_UNLOCK_PART", 36, 40);
		public static readonly ComponentTypes AVATAR = new ComponentTypes("AVATAR", 37, 41);
		public static readonly ComponentTypes INTERSERVER_NOTIFICATION_ORDER = new ComponentTypes("INTERSERVER_NOTIFICATION_ORDER", 38, 42);
		public static readonly ComponentTypes INTERSERVER_NOTIFICATION_ORDER_LIST = new ComponentTypes("INTERSERVER_NOTIFICATION_ORDER_LIST", 39, 43);
		public static readonly ComponentTypes INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE = new ComponentTypes("INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE", 40, 44);
		public static readonly ComponentTypes INTERSERVER_TEXT_NOTIFICATION = new ComponentTypes("INTERSERVER_TEXT_NOTIFICATION", 41, 45);
		/// <summary>
		/// Persist id 46 is skipped here, giving offset 5, and INTER_SERVER_TEST on the next line
		/// skips 48, giving offset 6.
		/// </summary>
		public static readonly ComponentTypes PROPERTIES = new ComponentTypes("PROPERTIES", 42, 47);
		public static readonly ComponentTypes INTER_SERVER_TEST = new ComponentTypes("INTER_SERVER_TEST", 43, 49);
		/// <summary>
		/// The name string matches the field name as written, and byName only finds a kind by its
		/// exact spelling. Changing the spelling of one without the other breaks lookups of stored
		/// names.
		/// </summary>
		public static readonly ComponentTypes EXTRENAL_PLAYER = new ComponentTypes("EXTRENAL_PLAYER", 44, 50);
		/// <summary>
		/// Offset 6 continues from INTER_SERVER_TEST through AI_TRADE, whose ordinal 48 pairs with
		/// persist id 54.
		/// </summary>
		public static readonly ComponentTypes GRID_MAP = new ComponentTypes("GRID_MAP", 45, 51);
		public static readonly ComponentTypes INTER_SERVER_TRADE = new ComponentTypes("INTER_SERVER_TRADE", 46, 52);
		public static readonly ComponentTypes ITEM_PRODUCTION = new ComponentTypes("ITEM_PRODUCTION", 47, 53);
		public static readonly ComponentTypes AI_TRADE = new ComponentTypes("AI_TRADE", 48, 54);
		/// <summary>
		/// Persist id 55 is skipped before PIER, so the offset becomes 7 and stays there through
		/// PATH_CACHE (69 and 76).
		/// </summary>
		public static readonly ComponentTypes PIER = new ComponentTypes("PIER", 49, 56);
		public static readonly ComponentTypes MAIL_BOX = new ComponentTypes("MAIL_BOX", 50, 57);
		public static readonly ComponentTypes SENT_MAIL = new ComponentTypes("SENT_MAIL", 51, 58);
		public static readonly ComponentTypes RECEIVED_MAIL = new ComponentTypes("RECEIVED_MAIL", 52, 59);
		public static readonly ComponentTypes INTERSERVER_RECEIVED_MAIL_NOTIFICATION = new ComponentTypes("INTERSERVER_RECEIVED_MAIL_NOTIFICATION", 53, 60);
		public static readonly ComponentTypes ITEM_DESCRIPTION = new ComponentTypes("ITEM_DESCRIPTION", 54, 61);
		public static readonly ComponentTypes INTERSERVER_DELETED_DATA = new ComponentTypes("INTERSERVER_DELETED_DATA", 55, 62);
		public static readonly ComponentTypes INTERSERVER_NOTIFICATION_DATA_CHANGED = new ComponentTypes("INTERSERVER_NOTIFICATION_DATA_CHANGED", 56, 63);
		public static readonly ComponentTypes TRADE_CONTAINER = new ComponentTypes("TRADE_CONTAINER", 57, 64);
		public static readonly ComponentTypes TRADE_EXECUTION_DATA = new ComponentTypes("TRADE_EXECUTION_DATA", 58, 65);
		public static readonly ComponentTypes INTERSERVER_FRIEND_NOTIFICATION = new ComponentTypes("INTERSERVER_FRIEND_NOTIFICATION", 59, 66);
		public static readonly ComponentTypes FRIEND = new ComponentTypes("FRIEND", 60, 67);
		public static readonly ComponentTypes INTER_SERVER_SHIP = new ComponentTypes("INTER_SERVER_SHIP", 61, 68);
		public static readonly ComponentTypes USER_NOTIFICATION = new ComponentTypes("USER_NOTIFICATION", 62, 69);
		public static readonly ComponentTypes ITEM_REFERENCE = new ComponentTypes("ITEM_REFERENCE", 63, 70);
		public static readonly ComponentTypes INTERSERVER_NOTIFICATION_START_TRADE = new ComponentTypes("INTERSERVER_NOTIFICATION_START_TRADE", 64, 71);
		public static readonly ComponentTypes BUILDING_LOGISTIC_DEBUG_INFO = new ComponentTypes("BUILDING_LOGISTIC_DEBUG_INFO", 65, 72);
		public static readonly ComponentTypes GOODCONTAINER_DEBUG_INFO = new ComponentTypes("GOODCONTAINER_DEBUG_INFO", 66, 73);
		public static readonly ComponentTypes INTERSERVER_PURCHASED_RUBIES_NOTIFICATION = new ComponentTypes("INTERSERVER_PURCHASED_RUBIES_NOTIFICATION", 67, 74);
		public static readonly ComponentTypes ISLAND_QUEST_POOL = new ComponentTypes("ISLAND_QUEST_POOL", 68, 75);
		public static readonly ComponentTypes PATH_CACHE = new ComponentTypes("PATH_CACHE", 69, 76);
		/// <summary>
		/// Persist id 77 is skipped, giving offset 8 from ISLAND_SLOT (70 and 78) through
		/// NPC_PATH_CACHE (73 and 81).
		/// </summary>
		public static readonly ComponentTypes ISLAND_SLOT = new ComponentTypes("ISLAND_SLOT", 70, 78);
		public static readonly ComponentTypes CLIENT_SETTINGS = new ComponentTypes("CLIENT_SETTINGS", 71, 79);
		public static readonly ComponentTypes INTERSERVER_PROCESSED_RUBIES_NOTIFICATION = new ComponentTypes("INTERSERVER_PROCESSED_RUBIES_NOTIFICATION", 72, 80);
		public static readonly ComponentTypes NPC_PATH_CACHE = new ComponentTypes("NPC_PATH_CACHE", 73, 81);
		/// <summary>
		/// Persist id 82 is skipped here, so offset 9 applies to this kind and to the two after it.
		/// </summary>
		public static readonly ComponentTypes WALLY_REFERENCE = new ComponentTypes("WALLY_REFERENCE", 74, 83);
		public static readonly ComponentTypes MOBILE = new ComponentTypes("MOBILE", 75, 84);
		public static readonly ComponentTypes INTERSERVER_MOBILE_NOTIFICATION = new ComponentTypes("INTERSERVER_MOBILE_NOTIFICATION", 76, 85);
		/// <summary>
		/// Two persist ids, 86 and 87, are skipped at once, so the offset jumps from 9 to 11:
		/// ordinal 77, persist id 88.
		/// </summary>
		public static readonly ComponentTypes GENERIC_CURRENCY = new ComponentTypes("GENERIC_CURRENCY", 77, 88);
		public static readonly ComponentTypes LOCATION_BEHAVIOR = new ComponentTypes("LOCATION_BEHAVIOR", 78, 89);
		public static readonly ComponentTypes EXPLORATION_STEP = new ComponentTypes("EXPLORATION_STEP", 79, 90);
		public static readonly ComponentTypes ADVENTURE_SLOT = new ComponentTypes("ADVENTURE_SLOT", 80, 91);
		public static readonly ComponentTypes RUNNING_ACHIEVEMENT = new ComponentTypes("RUNNING_ACHIEVEMENT", 81, 92);
		public static readonly ComponentTypes RUNNING_ACHIEVEMENT_TRIGGER = new ComponentTypes("RUNNING_ACHIEVEMENT_TRIGGER", 82, 93);
		public static readonly ComponentTypes RUNNING_ACHIEVEMENT_ITEM = new ComponentTypes("RUNNING_ACHIEVEMENT_ITEM", 83, 94);
		public static readonly ComponentTypes RUNNING_EXPLORATION_STEP_ITEM = new ComponentTypes("RUNNING_EXPLORATION_STEP_ITEM", 84, 95);
		public static readonly ComponentTypes QUEST_DEFINITION_CONTAINER = new ComponentTypes("QUEST_DEFINITION_CONTAINER", 85, 96);
		public static readonly ComponentTypes LEAF = new ComponentTypes("LEAF", 86, 97);
		/// <summary>
		/// Persist id 98 is skipped, giving offset 12. It holds for every remaining kind, up to
		/// STATISTIC_CONSUMPTION with ordinal 100 and persist id 112.
		/// </summary>
		public static readonly ComponentTypes MONUMENT_COLLECTION_SLOT = new ComponentTypes("MONUMENT_COLLECTION_SLOT", 87, 99);
		public static readonly ComponentTypes MONUMENT_BUILDUP_SLOT = new ComponentTypes("MONUMENT_BUILDUP_SLOT", 88, 100);
		public static readonly ComponentTypes MONUMENT_MODIFICATION_SLOT = new ComponentTypes("MONUMENT_MODIFICATION_SLOT", 89, 101);
		public static readonly ComponentTypes MONUMENT_CONSTRUCTOR_SLOT = new ComponentTypes("MONUMENT_CONSTRUCTOR_SLOT", 90, 102);
		public static readonly ComponentTypes INTERSERVER_COMPONENT_NOTIFICATION = new ComponentTypes("INTERSERVER_COMPONENT_NOTIFICATION", 91, 103);
		public static readonly ComponentTypes LIMITED_ITEM = new ComponentTypes("LIMITED_ITEM", 92, 104);
		public static readonly ComponentTypes DAILY_LOGIN_REWARD = new ComponentTypes("DAILY_LOGIN_REWARD", 93, 105);
		public static readonly ComponentTypes DAILY_LOGIN_REWARD_ITEM = new ComponentTypes("DAILY_LOGIN_REWARD_ITEM", 94, 106);
		public static readonly ComponentTypes MYSTERY_BOX = new ComponentTypes("MYSTERY_BOX", 95, 107);
		public static readonly ComponentTypes MYSTERY_BOX_REWARD = new ComponentTypes("MYSTERY_BOX_REWARD", 96, 108);
		public static readonly ComponentTypes INTER_SERVER_EXECUTE_ITEM = new ComponentTypes("INTER_SERVER_EXECUTE_ITEM", 97, 109);
		public static readonly ComponentTypes ATTRACTIONS_INFO = new ComponentTypes("ATTRACTIONS_INFO", 98, 110);
		public static readonly ComponentTypes REVOLT_LEVEL = new ComponentTypes("REVOLT_LEVEL", 99, 111);
		/// <summary>
		/// This is the last kind, with ordinal 100. makeEnumValues sizes its vector as 101 to fit
		/// ordinals 0 to 100, so a new kind must raise that size as well.
		/// </summary>
		public static readonly ComponentTypes STATISTIC_CONSUMPTION = new ComponentTypes("STATISTIC_CONSUMPTION", 100, 112);

		/// <summary>Returns the ComponentTypes value which has the specified ordinal.</summary>
		public static ComponentTypes byOrdinal(int ordinal)
		{
			
			// The checks run in declaration order, and the first match is returned. Ordinals are
			// unique, so the order does not change the result. Each call costs up to 101
			// comparisons; values()[ordinal] gives the same kind for any ordinal from 0 to 100.
			if (ordinal == UNDEFINED_COMPONENT.ordinal)
				return UNDEFINED_COMPONENT;

			// Each step compares the argument with one kind's ordinal and returns that same static
			// instance, never a new object.
			if (ordinal == INFLUENCE_AREA.ordinal)
				return INFLUENCE_AREA;

			// Up to this check the argument also equals the returned kind's persist id. That stops
			// with the next kind.
			if (ordinal == INFLUENCE_AREA_REQUEST.ordinal)
				return INFLUENCE_AREA_REQUEST;

			// byOrdinal(3) returns ISLAND_DATA, whose persist id is 4. A persist id passed here by
			// mistake resolves to a different kind instead of throwing: passing 4 yields
			// ECONOMIC_STATISTICS, not ISLAND_DATA.
			if (ordinal == ISLAND_DATA.ordinal)
				return ISLAND_DATA;

			if (ordinal == ECONOMIC_STATISTICS.ordinal)
				return ECONOMIC_STATISTICS;

			if (ordinal == ZONE_DATA.ordinal)
				return ZONE_DATA;

			if (ordinal == PENDING_ISLAND.ordinal)
				return PENDING_ISLAND;

			if (ordinal == DEPOSIT.ordinal)
				return DEPOSIT;

			if (ordinal == INFLUENCE_CACHE.ordinal)
				return INFLUENCE_CACHE;

			if (ordinal == PASSIVE_INFLUENCE_CACHE.ordinal)
				return PASSIVE_INFLUENCE_CACHE;

			if (ordinal == ISLAND_OVERVIEW.ordinal)
				return ISLAND_OVERVIEW;

			if (ordinal == GOODS_CONTAINER.ordinal)
				return GOODS_CONTAINER;

			if (ordinal == PRODUCTION.ordinal)
				return PRODUCTION;

			if (ordinal == BUILDING.ordinal)
				return BUILDING;

			if (ordinal == STREET_LIST.ordinal)
				return STREET_LIST;

			// Ordinal 15 is QUEST_POOL and 16 is QUEST. The 101 kinds use each ordinal from 0 to
			// 100 once, so any integer in that range matches exactly one check.
			if (ordinal == QUEST_POOL.ordinal)
				return QUEST_POOL;

			if (ordinal == QUEST.ordinal)
				return QUEST;

			if (ordinal == ACHIEVEMENT.ordinal)
				return ACHIEVEMENT;

			if (ordinal == TRIGGER.ordinal)
				return TRIGGER;

			if (ordinal == REWARD.ordinal)
				return REWARD;

			if (ordinal == SECTOR.ordinal)
				return SECTOR;

			if (ordinal == TASK.ordinal)
				return TASK;

			if (ordinal == TRANSFER_ROUTE.ordinal)
				return TRANSFER_ROUTE;

			if (ordinal == TRANSFER_ROUTE_ISLAND.ordinal)
				return TRANSFER_ROUTE_ISLAND;

			if (ordinal == TRANSFER_ROUTE_ENTRY.ordinal)
				return TRANSFER_ROUTE_ENTRY;

			// POPULATION is found on the 26th comparison. No check is skipped, so the cost of a
			// lookup grows with the ordinal.
			if (ordinal == POPULATION.ordinal)
				return POPULATION;

			if (ordinal == NEED.ordinal)
				return NEED;

			if (ordinal == POPULATION_CONSUMPTION.ordinal)
				return POPULATION_CONSUMPTION;

			if (ordinal == INHABITANT.ordinal)
				return INHABITANT;

			// byOrdinal(29) returns ITEM, but byPersistId(29) returns POPULATION_CONSUMPTION,
			// which shows why the two numbers must not be swapped.
			if (ordinal == ITEM.ordinal)
				return ITEM;

			if (ordinal == ITEM_APPLIANCE.ordinal)
				return ITEM_APPLIANCE;

			if (ordinal == TRANSPORTER.ordinal)
				return TRANSPORTER;

			if (ordinal == SHIP.ordinal)
				return SHIP;

			if (ordinal == SHIP_SLOT.ordinal)
				return SHIP_SLOT;

			if (ordinal == SERVER_STATE.ordinal)
				return SERVER_STATE;

			if (ordinal == PLAYER.ordinal)
				return PLAYER;

			if (ordinal == AVATAR_UNLOCK_PART.ordinal)
				return AVATAR_UNLOCK_PART;

			if (ordinal == AVATAR.ordinal)
				return AVATAR;

			if (ordinal == INTERSERVER_NOTIFICATION_ORDER.ordinal)
				return INTERSERVER_NOTIFICATION_ORDER;

			if (ordinal == INTERSERVER_NOTIFICATION_ORDER_LIST.ordinal)
				return INTERSERVER_NOTIFICATION_ORDER_LIST;

			if (ordinal == INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE.ordinal)
				return INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE;

			if (ordinal == INTERSERVER_TEXT_NOTIFICATION.ordinal)
				return INTERSERVER_TEXT_NOTIFICATION;

			if (ordinal == PROPERTIES.ordinal)
				return PROPERTIES;

			if (ordinal == INTER_SERVER_TEST.ordinal)
				return INTER_SERVER_TEST;

			// The returned instance is the same object as the EXTRENAL_PLAYER field, so callers
			// may compare it by reference as well as through Equals.
			if (ordinal == EXTRENAL_PLAYER.ordinal)
				return EXTRENAL_PLAYER;

			if (ordinal == GRID_MAP.ordinal)
				return GRID_MAP;

			if (ordinal == INTER_SERVER_TRADE.ordinal)
				return INTER_SERVER_TRADE;

			if (ordinal == ITEM_PRODUCTION.ordinal)
				return ITEM_PRODUCTION;

			if (ordinal == AI_TRADE.ordinal)
				return AI_TRADE;

			if (ordinal == PIER.ordinal)
				return PIER;

			if (ordinal == MAIL_BOX.ordinal)
				return MAIL_BOX;

			if (ordinal == SENT_MAIL.ordinal)
				return SENT_MAIL;

			if (ordinal == RECEIVED_MAIL.ordinal)
				return RECEIVED_MAIL;

			if (ordinal == INTERSERVER_RECEIVED_MAIL_NOTIFICATION.ordinal)
				return INTERSERVER_RECEIVED_MAIL_NOTIFICATION;

			if (ordinal == ITEM_DESCRIPTION.ordinal)
				return ITEM_DESCRIPTION;

			if (ordinal == INTERSERVER_DELETED_DATA.ordinal)
				return INTERSERVER_DELETED_DATA;

			if (ordinal == INTERSERVER_NOTIFICATION_DATA_CHANGED.ordinal)
				return INTERSERVER_NOTIFICATION_DATA_CHANGED;

			if (ordinal == TRADE_CONTAINER.ordinal)
				return TRADE_CONTAINER;

			if (ordinal == TRADE_EXECUTION_DATA.ordinal)
				return TRADE_EXECUTION_DATA;

			if (ordinal == INTERSERVER_FRIEND_NOTIFICATION.ordinal)
				return INTERSERVER_FRIEND_NOTIFICATION;

			if (ordinal == FRIEND.ordinal)
				return FRIEND;

			if (ordinal == INTER_SERVER_SHIP.ordinal)
				return INTER_SERVER_SHIP;

			if (ordinal == USER_NOTIFICATION.ordinal)
				return USER_NOTIFICATION;

			if (ordinal == ITEM_REFERENCE.ordinal)
				return ITEM_REFERENCE;

			if (ordinal == INTERSERVER_NOTIFICATION_START_TRADE.ordinal)
				return INTERSERVER_NOTIFICATION_START_TRADE;

			if (ordinal == BUILDING_LOGISTIC_DEBUG_INFO.ordinal)
				return BUILDING_LOGISTIC_DEBUG_INFO;

			if (ordinal == GOODCONTAINER_DEBUG_INFO.ordinal)
				return GOODCONTAINER_DEBUG_INFO;

			if (ordinal == INTERSERVER_PURCHASED_RUBIES_NOTIFICATION.ordinal)
				return INTERSERVER_PURCHASED_RUBIES_NOTIFICATION;

			if (ordinal == ISLAND_QUEST_POOL.ordinal)
				return ISLAND_QUEST_POOL;

			if (ordinal == PATH_CACHE.ordinal)
				return PATH_CACHE;

			if (ordinal == ISLAND_SLOT.ordinal)
				return ISLAND_SLOT;

			if (ordinal == CLIENT_SETTINGS.ordinal)
				return CLIENT_SETTINGS;

			if (ordinal == INTERSERVER_PROCESSED_RUBIES_NOTIFICATION.ordinal)
				return INTERSERVER_PROCESSED_RUBIES_NOTIFICATION;

			if (ordinal == NPC_PATH_CACHE.ordinal)
				return NPC_PATH_CACHE;

			if (ordinal == WALLY_REFERENCE.ordinal)
				return WALLY_REFERENCE;

			if (ordinal == MOBILE.ordinal)
				return MOBILE;

			if (ordinal == INTERSERVER_MOBILE_NOTIFICATION.ordinal)
				return INTERSERVER_MOBILE_NOTIFICATION;

			if (ordinal == GENERIC_CURRENCY.ordinal)
				return GENERIC_CURRENCY;

			if (ordinal == LOCATION_BEHAVIOR.ordinal)
				return LOCATION_BEHAVIOR;

			if (ordinal == EXPLORATION_STEP.ordinal)
				return EXPLORATION_STEP;

			if (ordinal == ADVENTURE_SLOT.ordinal)
				return ADVENTURE_SLOT;

			if (ordinal == RUNNING_ACHIEVEMENT.ordinal)
				return RUNNING_ACHIEVEMENT;

			if (ordinal == RUNNING_ACHIEVEMENT_TRIGGER.ordinal)
				return RUNNING_ACHIEVEMENT_TRIGGER;

			if (ordinal == RUNNING_ACHIEVEMENT_ITEM.ordinal)
				return RUNNING_ACHIEVEMENT_ITEM;

			if (ordinal == RUNNING_EXPLORATION_STEP_ITEM.ordinal)
				return RUNNING_EXPLORATION_STEP_ITEM;

			if (ordinal == QUEST_DEFINITION_CONTAINER.ordinal)
				return QUEST_DEFINITION_CONTAINER;

			if (ordinal == LEAF.ordinal)
				return LEAF;

			if (ordinal == MONUMENT_COLLECTION_SLOT.ordinal)
				return MONUMENT_COLLECTION_SLOT;

			if (ordinal == MONUMENT_BUILDUP_SLOT.ordinal)
				return MONUMENT_BUILDUP_SLOT;

			if (ordinal == MONUMENT_MODIFICATION_SLOT.ordinal)
				return MONUMENT_MODIFICATION_SLOT;

			if (ordinal == MONUMENT_CONSTRUCTOR_SLOT.ordinal)
				return MONUMENT_CONSTRUCTOR_SLOT;

			if (ordinal == INTERSERVER_COMPONENT_NOTIFICATION.ordinal)
				return INTERSERVER_COMPONENT_NOTIFICATION;

			if (ordinal == LIMITED_ITEM.ordinal)
				return LIMITED_ITEM;

			if (ordinal == DAILY_LOGIN_REWARD.ordinal)
				return DAILY_LOGIN_REWARD;

			if (ordinal == DAILY_LOGIN_REWARD_ITEM.ordinal)
				return DAILY_LOGIN_REWARD_ITEM;

			if (ordinal == MYSTERY_BOX.ordinal)
				return MYSTERY_BOX;

			if (ordinal == MYSTERY_BOX_REWARD.ordinal)
				return MYSTERY_BOX_REWARD;

			if (ordinal == INTER_SERVER_EXECUTE_ITEM.ordinal)
				return INTER_SERVER_EXECUTE_ITEM;

			if (ordinal == ATTRACTIONS_INFO.ordinal)
				return ATTRACTIONS_INFO;

			if (ordinal == REVOLT_LEVEL.ordinal)
				return REVOLT_LEVEL;

			// A kind added without its own check above the throw makes byOrdinal fail for its
			// ordinal, even if values() holds it at that index.
			if (ordinal == STATISTIC_CONSUMPTION.ordinal)
				return STATISTIC_CONSUMPTION;

			// An ordinal outside 0 to 100, including a negative one, reaches this point and
			// throws. The method never returns null.
			throw new System.ArgumentException("No ComponentTypes value found for ordinal " + ordinal);
		}
		
		/// <summary>Returns the ComponentTypes value which has the specified name.</summary>
		public static ComponentTypes byName(string name)
		{
			
			// The comparison is an ordinal, case-sensitive string comparison, so "island_data"
			// does not match ISLAND_DATA. A null name throws NullReferenceException on this first
			// line, before the ArgumentException below can be reached.
			if (name.Equals(UNDEFINED_COMPONENT.name))
				return UNDEFINED_COMPONENT;

			// Names are unique across the kinds, so at most one of these checks can match a given
			// string.
			if (name.Equals(INFLUENCE_AREA.name))
				return INFLUENCE_AREA;

			// Equals compares whole strings. "INFLUENCE_AREA" matched the check above and never
			// reaches this one, and "INFLUENCE_AREA_REQ" matches neither.
			if (name.Equals(INFLUENCE_AREA_REQUEST.name))
				return INFLUENCE_AREA_REQUEST;

			if (name.Equals(ISLAND_DATA.name))
				return ISLAND_DATA;

			if (name.Equals(ECONOMIC_STATISTICS.name))
				return ECONOMIC_STATISTICS;

			if (name.Equals(ZONE_DATA.name))
				return ZONE_DATA;

			if (name.Equals(PENDING_ISLAND.name))
				return PENDING_ISLAND;

			if (name.Equals(DEPOSIT.name))
				return DEPOSIT;

			if (name.Equals(INFLUENCE_CACHE.name))
				return INFLUENCE_CACHE;

			if (name.Equals(PASSIVE_INFLUENCE_CACHE.name))
				return PASSIVE_INFLUENCE_CACHE;

			if (name.Equals(ISLAND_OVERVIEW.name))
				return ISLAND_OVERVIEW;

			if (name.Equals(GOODS_CONTAINER.name))
				return GOODS_CONTAINER;

			if (name.Equals(PRODUCTION.name))
				return PRODUCTION;

			if (name.Equals(BUILDING.name))
				return BUILDING;

			if (name.Equals(STREET_LIST.name))
				return STREET_LIST;

			if (name.Equals(QUEST_POOL.name))
				return QUEST_POOL;

			// QUEST_POOL is checked earlier, but only an exact match counts, so the string "QUEST"
			// passes over it and lands here.
			if (name.Equals(QUEST.name))
				return QUEST;

			if (name.Equals(ACHIEVEMENT.name))
				return ACHIEVEMENT;

			if (name.Equals(TRIGGER.name))
				return TRIGGER;

			if (name.Equals(REWARD.name))
				return REWARD;

			if (name.Equals(SECTOR.name))
				return SECTOR;

			if (name.Equals(TASK.name))
				return TASK;

			if (name.Equals(TRANSFER_ROUTE.name))
				return TRANSFER_ROUTE;

			if (name.Equals(TRANSFER_ROUTE_ISLAND.name))
				return TRANSFER_ROUTE_ISLAND;

			if (name.Equals(TRANSFER_ROUTE_ENTRY.name))
				return TRANSFER_ROUTE_ENTRY;

			// Leading or trailing spaces are part of the comparison, so " POPULATION" or
			// "POPULATION " falls through to the exception. Input has to be trimmed before the
			// call.
			if (name.Equals(POPULATION.name))
				return POPULATION;

			if (name.Equals(NEED.name))
				return NEED;

			if (name.Equals(POPULATION_CONSUMPTION.name))
				return POPULATION_CONSUMPTION;

			if (name.Equals(INHABITANT.name))
				return INHABITANT;

			if (name.Equals(ITEM.name))
				return ITEM;

			if (name.Equals(ITEM_APPLIANCE.name))
				return ITEM_APPLIANCE;

			if (name.Equals(TRANSPORTER.name))
				return TRANSPORTER;

			if (name.Equals(SHIP.name))
				return SHIP;

			if (name.Equals(SHIP_SLOT.name))
				return SHIP_SLOT;

			if (name.Equals(SERVER_STATE.name))
				return SERVER_STATE;

			if (name.Equals(PLAYER.name))
				return PLAYER;

			if (name.Equals(AVATAR_UNLOCK_PART.name))
				return AVATAR_UNLOCK_PART;

			if (name.Equals(AVATAR.name))
				return AVATAR;

			if (name.Equals(INTERSERVER_NOTIFICATION_ORDER.name))
				return INTERSERVER_NOTIFICATION_ORDER;

			// INTERSERVER_NOTIFICATION_ORDER and its _LIST and _LIST_FOR_DELETE variants share
			// prefixes. Because the comparison is exact, each string still maps to one kind
			// whatever the order of checks.
			if (name.Equals(INTERSERVER_NOTIFICATION_ORDER_LIST.name))
				return INTERSERVER_NOTIFICATION_ORDER_LIST;

			if (name.Equals(INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE.name))
				return INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE;

			if (name.Equals(INTERSERVER_TEXT_NOTIFICATION.name))
				return INTERSERVER_TEXT_NOTIFICATION;

			if (name.Equals(PROPERTIES.name))
				return PROPERTIES;

			if (name.Equals(INTER_SERVER_TEST.name))
				return INTER_SERVER_TEST;

			// The lookup string must use the same spelling as the stored name for this kind, or
			// the call falls through to the exception.
			if (name.Equals(EXTRENAL_PLAYER.name))
				return EXTRENAL_PLAYER;

			if (name.Equals(GRID_MAP.name))
				return GRID_MAP;

			if (name.Equals(INTER_SERVER_TRADE.name))
				return INTER_SERVER_TRADE;

			if (name.Equals(ITEM_PRODUCTION.name))
				return ITEM_PRODUCTION;

			if (name.Equals(AI_TRADE.name))
				return AI_TRADE;

			if (name.Equals(PIER.name))
				return PIER;

			if (name.Equals(MAIL_BOX.name))
				return MAIL_BOX;

			if (name.Equals(SENT_MAIL.name))
				return SENT_MAIL;

			if (name.Equals(RECEIVED_MAIL.name))
				return RECEIVED_MAIL;

			if (name.Equals(INTERSERVER_RECEIVED_MAIL_NOTIFICATION.name))
				return INTERSERVER_RECEIVED_MAIL_NOTIFICATION;

			if (name.Equals(ITEM_DESCRIPTION.name))
				return ITEM_DESCRIPTION;

			if (name.Equals(INTERSERVER_DELETED_DATA.name))
				return INTERSERVER_DELETED_DATA;

			if (name.Equals(INTERSERVER_NOTIFICATION_DATA_CHANGED.name))
				return INTERSERVER_NOTIFICATION_DATA_CHANGED;

			if (name.Equals(TRADE_CONTAINER.name))
				return TRADE_CONTAINER;

			if (name.Equals(TRADE_EXECUTION_DATA.name))
				return TRADE_EXECUTION_DATA;

			if (name.Equals(INTERSERVER_FRIEND_NOTIFICATION.name))
				return INTERSERVER_FRIEND_NOTIFICATION;

			if (name.Equals(FRIEND.name))
				return FRIEND;

			if (name.Equals(INTER_SERVER_SHIP.name))
				return INTER_SERVER_SHIP;

			if (name.Equals(USER_NOTIFICATION.name))
				return USER_NOTIFICATION;

			if (name.Equals(ITEM_REFERENCE.name))
				return ITEM_REFERENCE;

			if (name.Equals(INTERSERVER_NOTIFICATION_START_TRADE.name))
				return INTERSERVER_NOTIFICATION_START_TRADE;

			if (name.Equals(BUILDING_LOGISTIC_DEBUG_INFO.name))
				return BUILDING_LOGISTIC_DEBUG_INFO;

			if (name.Equals(GOODCONTAINER_DEBUG_INFO.name))
				return GOODCONTAINER_DEBUG_INFO;

			if (name.Equals(INTERSERVER_PURCHASED_RUBIES_NOTIFICATION.name))
				return INTERSERVER_PURCHASED_RUBIES_NOTIFICATION;

			if (name.Equals(ISLAND_QUEST_POOL.name))
				return ISLAND_QUEST_POOL;

			if (name.Equals(PATH_CACHE.name))
				return PATH_CACHE;

			if (name.Equals(ISLAND_SLOT.name))
				return ISLAND_SLOT;

			if (name.Equals(CLIENT_SETTINGS.name))
				return CLIENT_SETTINGS;

			if (name.Equals(INTERSERVER_PROCESSED_RUBIES_NOTIFICATION.name))
				return INTERSERVER_PROCESSED_RUBIES_NOTIFICATION;

			if (name.Equals(NPC_PATH_CACHE.name))
				return NPC_PATH_CACHE;

			if (name.Equals(WALLY_REFERENCE.name))
				return WALLY_REFERENCE;

			if (name.Equals(MOBILE.name))
				return MOBILE;

			if (name.Equals(INTERSERVER_MOBILE_NOTIFICATION.name))
				return INTERSERVER_MOBILE_NOTIFICATION;

			if (name.Equals(GENERIC_CURRENCY.name))
				return GENERIC_CURRENCY;

			if (name.Equals(LOCATION_BEHAVIOR.name))
				return LOCATION_BEHAVIOR;

			if (name.Equals(EXPLORATION_STEP.name))
				return EXPLORATION_STEP;

			if (name.Equals(ADVENTURE_SLOT.name))
				return ADVENTURE_SLOT;

			if (name.Equals(RUNNING_ACHIEVEMENT.name))
				return RUNNING_ACHIEVEMENT;

			if (name.Equals(RUNNING_ACHIEVEMENT_TRIGGER.name))
				return RUNNING_ACHIEVEMENT_TRIGGER;

			if (name.Equals(RUNNING_ACHIEVEMENT_ITEM.name))
				return RUNNING_ACHIEVEMENT_ITEM;

			if (name.Equals(RUNNING_EXPLORATION_STEP_ITEM.name))
				return RUNNING_EXPLORATION_STEP_ITEM;

			if (name.Equals(QUEST_DEFINITION_CONTAINER.name))
				return QUEST_DEFINITION_CONTAINER;

			if (name.Equals(LEAF.name))
				return LEAF;

			if (name.Equals(MONUMENT_COLLECTION_SLOT.name))
				return MONUMENT_COLLECTION_SLOT;

			if (name.Equals(MONUMENT_BUILDUP_SLOT.name))
				return MONUMENT_BUILDUP_SLOT;

			if (name.Equals(MONUMENT_MODIFICATION_SLOT.name))
				return MONUMENT_MODIFICATION_SLOT;

			if (name.Equals(MONUMENT_CONSTRUCTOR_SLOT.name))
				return MONUMENT_CONSTRUCTOR_SLOT;

			if (name.Equals(INTERSERVER_COMPONENT_NOTIFICATION.name))
				return INTERSERVER_COMPONENT_NOTIFICATION;

			if (name.Equals(LIMITED_ITEM.name))
				return LIMITED_ITEM;

			if (name.Equals(DAILY_LOGIN_REWARD.name))
				return DAILY_LOGIN_REWARD;

			if (name.Equals(DAILY_LOGIN_REWARD_ITEM.name))
				return DAILY_LOGIN_REWARD_ITEM;

			if (name.Equals(MYSTERY_BOX.name))
				return MYSTERY_BOX;

			if (name.Equals(MYSTERY_BOX_REWARD.name))
				return MYSTERY_BOX_REWARD;

			if (name.Equals(INTER_SERVER_EXECUTE_ITEM.name))
				return INTER_SERVER_EXECUTE_ITEM;

			if (name.Equals(ATTRACTIONS_INFO.name))
				return ATTRACTIONS_INFO;

			if (name.Equals(REVOLT_LEVEL.name))
				return REVOLT_LEVEL;

			// An empty string compares unequal to every name and reaches the throw below. Only a
			// non-null argument gets that far.
			if (name.Equals(STATISTIC_CONSUMPTION.name))
				return STATISTIC_CONSUMPTION;

			// An unknown or empty name ends here. The message includes the rejected name.
			throw new System.ArgumentException("No ComponentTypes value found for name " + name);
		}
		
		/// <summary>Returns the ComponentTypes value which has the specified persist id.</summary>
		public static ComponentTypes byPersistId(int persistId)
		{
			
			// The lookup uses the sparse persist id, not the position in the list. For example,
			// byPersistId(4) returns ISLAND_DATA, whose ordinal is 3.
			if (persistId == UNDEFINED_COMPONENT.persistId)
				return UNDEFINED_COMPONENT;

			// Persist ids are unique across the kinds, so the order of these checks does not
			// change the result.
			if (persistId == INFLUENCE_AREA.persistId)
				return INFLUENCE_AREA;

			// Persist id 3 matches no kind and falls through to the exception. The same is true
			// for the other gaps, such as 26, 30, 32, 46, 48, 55, 77, 82, 86, 87 and 98, and for
			// anything above 112.
			if (persistId == INFLUENCE_AREA_REQUEST.persistId)
				return INFLUENCE_AREA_REQUEST;

			// ISLAND_DATA answers to 4. Asking for its ordinal 3 here throws instead, because no
			// kind declares persist id 3.
			if (persistId == ISLAND_DATA.persistId)
				return ISLAND_DATA;

			if (persistId == ECONOMIC_STATISTICS.persistId)
				return ECONOMIC_STATISTICS;

			if (persistId == ZONE_DATA.persistId)
				return ZONE_DATA;

			if (persistId == PENDING_ISLAND.persistId)
				return PENDING_ISLAND;

			if (persistId == DEPOSIT.persistId)
				return DEPOSIT;

			if (persistId == INFLUENCE_CACHE.persistId)
				return INFLUENCE_CACHE;

			if (persistId == PASSIVE_INFLUENCE_CACHE.persistId)
				return PASSIVE_INFLUENCE_CACHE;

			if (persistId == ISLAND_OVERVIEW.persistId)
				return ISLAND_OVERVIEW;

			if (persistId == GOODS_CONTAINER.persistId)
				return GOODS_CONTAINER;

			if (persistId == PRODUCTION.persistId)
				return PRODUCTION;

			if (persistId == BUILDING.persistId)
				return BUILDING;

			if (persistId == STREET_LIST.persistId)
				return STREET_LIST;

			if (persistId == QUEST_POOL.persistId)
				return QUEST_POOL;

			if (persistId == QUEST.persistId)
				return QUEST;

			if (persistId == ACHIEVEMENT.persistId)
				return ACHIEVEMENT;

			if (persistId == TRIGGER.persistId)
				return TRIGGER;

			if (persistId == REWARD.persistId)
				return REWARD;

			if (persistId == SECTOR.persistId)
				return SECTOR;

			if (persistId == TASK.persistId)
				return TASK;

			if (persistId == TRANSFER_ROUTE.persistId)
				return TRANSFER_ROUTE;

			if (persistId == TRANSFER_ROUTE_ISLAND.persistId)
				return TRANSFER_ROUTE_ISLAND;

			if (persistId == TRANSFER_ROUTE_ENTRY.persistId)
				return TRANSFER_ROUTE_ENTRY;

			// POPULATION answers to 27. Passing its ordinal 25 instead returns
			// TRANSFER_ROUTE_ENTRY, the kind whose persist id is 25, so a mix-up can pick the
			// wrong kind without any error.
			if (persistId == POPULATION.persistId)
				return POPULATION;

			if (persistId == NEED.persistId)
				return NEED;

			if (persistId == POPULATION_CONSUMPTION.persistId)
				return POPULATION_CONSUMPTION;

			if (persistId == INHABITANT.persistId)
				return INHABITANT;

			if (persistId == ITEM.persistId)
				return ITEM;

			if (persistId == ITEM_APPLIANCE.persistId)
				return ITEM_APPLIANCE;

			if (persistId == TRANSPORTER.persistId)
				return TRANSPORTER;

			if (persistId == SHIP.persistId)
				return SHIP;

			if (persistId == SHIP_SLOT.persistId)
				return SHIP_SLOT;

			if (persistId == SERVER_STATE.persistId)
				return SERVER_STATE;

			if (persistId == PLAYER.persistId)
				return PLAYER;

			if (persistId == AVATAR_UNLOCK_PART.persistId)
				return AVATAR_UNLOCK_PART;

			if (persistId == AVATAR.persistId)
				return AVATAR;

			if (persistId == INTERSERVER_NOTIFICATION_ORDER.persistId)
				return INTERSERVER_NOTIFICATION_ORDER;

			if (persistId == INTERSERVER_NOTIFICATION_ORDER_LIST.persistId)
				return INTERSERVER_NOTIFICATION_ORDER_LIST;

			if (persistId == INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE.persistId)
				return INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE;

			if (persistId == INTERSERVER_TEXT_NOTIFICATION.persistId)
				return INTERSERVER_TEXT_NOTIFICATION;

			if (persistId == PROPERTIES.persistId)
				return PROPERTIES;

			if (persistId == INTER_SERVER_TEST.persistId)
				return INTER_SERVER_TEST;

			// EXTRENAL_PLAYER answers to 50 here, while byOrdinal finds the same instance with 44.
			if (persistId == EXTRENAL_PLAYER.persistId)
				return EXTRENAL_PLAYER;

			if (persistId == GRID_MAP.persistId)
				return GRID_MAP;

			if (persistId == INTER_SERVER_TRADE.persistId)
				return INTER_SERVER_TRADE;

			if (persistId == ITEM_PRODUCTION.persistId)
				return ITEM_PRODUCTION;

			if (persistId == AI_TRADE.persistId)
				return AI_TRADE;

			if (persistId == PIER.persistId)
				return PIER;

			if (persistId == MAIL_BOX.persistId)
				return MAIL_BOX;

			if (persistId == SENT_MAIL.persistId)
				return SENT_MAIL;

			if (persistId == RECEIVED_MAIL.persistId)
				return RECEIVED_MAIL;

			if (persistId == INTERSERVER_RECEIVED_MAIL_NOTIFICATION.persistId)
				return INTERSERVER_RECEIVED_MAIL_NOTIFICATION;

			if (persistId == ITEM_DESCRIPTION.persistId)
				return ITEM_DESCRIPTION;

			if (persistId == INTERSERVER_DELETED_DATA.persistId)
				return INTERSERVER_DELETED_DATA;

			if (persistId == INTERSERVER_NOTIFICATION_DATA_CHANGED.persistId)
				return INTERSERVER_NOTIFICATION_DATA_CHANGED;

			if (persistId == TRADE_CONTAINER.persistId)
				return TRADE_CONTAINER;

			if (persistId == TRADE_EXECUTION_DATA.persistId)
				return TRADE_EXECUTION_DATA;

			if (persistId == INTERSERVER_FRIEND_NOTIFICATION.persistId)
				return INTERSERVER_FRIEND_NOTIFICATION;

			if (persistId == FRIEND.persistId)
				return FRIEND;

			if (persistId == INTER_SERVER_SHIP.persistId)
				return INTER_SERVER_SHIP;

			if (persistId == USER_NOTIFICATION.persistId)
				return USER_NOTIFICATION;

			if (persistId == ITEM_REFERENCE.persistId)
				return ITEM_REFERENCE;

			if (persistId == INTERSERVER_NOTIFICATION_START_TRADE.persistId)
				return INTERSERVER_NOTIFICATION_START_TRADE;

			if (persistId == BUILDING_LOGISTIC_DEBUG_INFO.persistId)
				return BUILDING_LOGISTIC_DEBUG_INFO;

			if (persistId == GOODCONTAINER_DEBUG_INFO.persistId)
				return GOODCONTAINER_DEBUG_INFO;

			if (persistId == INTERSERVER_PURCHASED_RUBIES_NOTIFICATION.persistId)
				return INTERSERVER_PURCHASED_RUBIES_NOTIFICATION;

			if (persistId == ISLAND_QUEST_POOL.persistId)
				return ISLAND_QUEST_POOL;

			if (persistId == PATH_CACHE.persistId)
				return PATH_CACHE;

			if (persistId == ISLAND_SLOT.persistId)
				return ISLAND_SLOT;

			if (persistId == CLIENT_SETTINGS.persistId)
				return CLIENT_SETTINGS;

			if (persistId == INTERSERVER_PROCESSED_RUBIES_NOTIFICATION.persistId)
				return INTERSERVER_PROCESSED_RUBIES_NOTIFICATION;

			if (persistId == NPC_PATH_CACHE.persistId)
				return NPC_PATH_CACHE;

			if (persistId == WALLY_REFERENCE.persistId)
				return WALLY_REFERENCE;

			if (persistId == MOBILE.persistId)
				return MOBILE;

			if (persistId == INTERSERVER_MOBILE_NOTIFICATION.persistId)
				return INTERSERVER_MOBILE_NOTIFICATION;

			if (persistId == GENERIC_CURRENCY.persistId)
				return GENERIC_CURRENCY;

			if (persistId == LOCATION_BEHAVIOR.persistId)
				return LOCATION_BEHAVIOR;

			if (persistId == EXPLORATION_STEP.persistId)
				return EXPLORATION_STEP;

			if (persistId == ADVENTURE_SLOT.persistId)
				return ADVENTURE_SLOT;

			if (persistId == RUNNING_ACHIEVEMENT.persistId)
				return RUNNING_ACHIEVEMENT;

			if (persistId == RUNNING_ACHIEVEMENT_TRIGGER.persistId)
				return RUNNING_ACHIEVEMENT_TRIGGER;

			if (persistId == RUNNING_ACHIEVEMENT_ITEM.persistId)
				return RUNNING_ACHIEVEMENT_ITEM;

			if (persistId == RUNNING_EXPLORATION_STEP_ITEM.persistId)
				return RUNNING_EXPLORATION_STEP_ITEM;

			if (persistId == QUEST_DEFINITION_CONTAINER.persistId)
				return QUEST_DEFINITION_CONTAINER;

			// LEAF matches 97. Persist id 98 matches nothing, and the next check looks for 99.
			if (persistId == LEAF.persistId)
				return LEAF;

			if (persistId == MONUMENT_COLLECTION_SLOT.persistId)
				return MONUMENT_COLLECTION_SLOT;

			if (persistId == MONUMENT_BUILDUP_SLOT.persistId)
				return MONUMENT_BUILDUP_SLOT;

			if (persistId == MONUMENT_MODIFICATION_SLOT.persistId)
				return MONUMENT_MODIFICATION_SLOT;

			if (persistId == MONUMENT_CONSTRUCTOR_SLOT.persistId)
				return MONUMENT_CONSTRUCTOR_SLOT;

			if (persistId == INTERSERVER_COMPONENT_NOTIFICATION.persistId)
				return INTERSERVER_COMPONENT_NOTIFICATION;

			if (persistId == LIMITED_ITEM.persistId)
				return LIMITED_ITEM;

			if (persistId == DAILY_LOGIN_REWARD.persistId)
				return DAILY_LOGIN_REWARD;

			if (persistId == DAILY_LOGIN_REWARD_ITEM.persistId)
				return DAILY_LOGIN_REWARD_ITEM;

			if (persistId == MYSTERY_BOX.persistId)
				return MYSTERY_BOX;

			if (persistId == MYSTERY_BOX_REWARD.persistId)
				return MYSTERY_BOX_REWARD;

			if (persistId == INTER_SERVER_EXECUTE_ITEM.persistId)
				return INTER_SERVER_EXECUTE_ITEM;

			if (persistId == ATTRACTIONS_INFO.persistId)
				return ATTRACTIONS_INFO;

			if (persistId == REVOLT_LEVEL.persistId)
				return REVOLT_LEVEL;

			// STATISTIC_CONSUMPTION matches 112, the largest declared persist id. A new kind needs
			// its own check before the throw, or its persist id will be rejected.
			if (persistId == STATISTIC_CONSUMPTION.persistId)
				return STATISTIC_CONSUMPTION;

			// Any persist id that no kind declares throws here instead of falling back to
			// UNDEFINED_COMPONENT. Only an input of 0 maps to that kind.
			throw new System.ArgumentException("No ComponentTypes value found for persistId " + persistId);
		}

		/// <summary>
		/// Builds the list returned by values(), in which each kind sits at the index equal to its
		/// ordinal. Callers may index it by ordinal, so the slot numbers here must match the
		/// ordinals in the declarations above.
		/// </summary>
		private static flash.Vector<ComponentTypes> makeEnumValues()
		{
			// The size 101 covers ordinals 0 to 100. If a kind is added without raising this size,
			// its assignment at index 101 would lie past the end of the vector.
			flash.Vector<ComponentTypes> enumValues = new flash.Vector<ComponentTypes>(101);
			// Each slot gets the static instance itself, so entries are the same objects that
			// byOrdinal, byName and byPersistId return.
			enumValues[0] = UNDEFINED_COMPONENT;
			// Index and ordinal move together one step per line. A skipped or repeated index would
			// leave a slot without its kind or overwrite another, and values()[k] would no longer
			// return the kind with ordinal k.
			enumValues[1] = INFLUENCE_AREA;
			enumValues[2] = INFLUENCE_AREA_REQUEST;
			enumValues[3] = ISLAND_DATA;
			enumValues[4] = ECONOMIC_STATISTICS;
			enumValues[5] = ZONE_DATA;
			enumValues[6] = PENDING_ISLAND;
			enumValues[7] = DEPOSIT;
			enumValues[8] = INFLUENCE_CACHE;
			enumValues[9] = PASSIVE_INFLUENCE_CACHE;
			enumValues[10] = ISLAND_OVERVIEW;
			enumValues[11] = GOODS_CONTAINER;
			enumValues[12] = PRODUCTION;
			enumValues[13] = BUILDING;
			enumValues[14] = STREET_LIST;
			enumValues[15] = QUEST_POOL;
			enumValues[16] = QUEST;
			enumValues[17] = ACHIEVEMENT;
			enumValues[18] = TRIGGER;
			enumValues[19] = REWARD;
			enumValues[20] = SECTOR;
			enumValues[21] = TASK;
			enumValues[22] = TRANSFER_ROUTE;
			enumValues[23] = TRANSFER_ROUTE_ISLAND;
			enumValues[24] = TRANSFER_ROUTE_ENTRY;
			// Index 25 holds POPULATION, whose persist id is 27. The vector is keyed by ordinal,
			// so persist ids cannot be used to index it.
			enumValues[25] = POPULATION;
			enumValues[26] = NEED;
			enumValues[27] = POPULATION_CONSUMPTION;
			enumValues[28] = INHABITANT;
			enumValues[29] = ITEM;
			enumValues[30] = ITEM_APPLIANCE;
			enumValues[31] = TRANSPORTER;
			enumValues[32] = SHIP;
			enumValues[33] = SHIP_SLOT;
			enumValues[34] = SERVER_STATE;
			enumValues[35] = PLAYER;
			enumValues[36] = AVATAR_UNLOCK_PART;
			enumValues[37] = AVATAR;
			enumValues[38] = INTERSERVER_NOTIFICATION_ORDER;
			enumValues[39] = INTERSERVER_NOTIFICATION_ORDER_LIST;
			enumValues[40] = INTERSERVER_NOTIFICATION_ORDER_LIST_FOR_DELETE;
			enumValues[41] = INTERSERVER_TEXT_NOTIFICATION;
			enumValues[42] = PROPERTIES;
			enumValues[43] = INTER_SERVER_TEST;
			// Slot 44 gets EXTRENAL_PLAYER, matching its ordinal 44. Only the ordinal has to agree
			// with the index; the name plays no part here.
			enumValues[44] = EXTRENAL_PLAYER;
			enumValues[45] = GRID_MAP;
			enumValues[46] = INTER_SERVER_TRADE;
			enumValues[47] = ITEM_PRODUCTION;
			enumValues[48] = AI_TRADE;
			enumValues[49] = PIER;
			enumValues[50] = MAIL_BOX;
			enumValues[51] = SENT_MAIL;
			enumValues[52] = RECEIVED_MAIL;
			enumValues[53] = INTERSERVER_RECEIVED_MAIL_NOTIFICATION;
			enumValues[54] = ITEM_DESCRIPTION;
			enumValues[55] = INTERSERVER_DELETED_DATA;
			enumValues[56] = INTERSERVER_NOTIFICATION_DATA_CHANGED;
			enumValues[57] = TRADE_CONTAINER;
			enumValues[58] = TRADE_EXECUTION_DATA;
			enumValues[59] = INTERSERVER_FRIEND_NOTIFICATION;
			enumValues[60] = FRIEND;
			enumValues[61] = INTER_SERVER_SHIP;
			enumValues[62] = USER_NOTIFICATION;
			enumValues[63] = ITEM_REFERENCE;
			enumValues[64] = INTERSERVER_NOTIFICATION_START_TRADE;
			enumValues[65] = BUILDING_LOGISTIC_DEBUG_INFO;
			enumValues[66] = GOODCONTAINER_DEBUG_INFO;
			enumValues[67] = INTERSERVER_PURCHASED_RUBIES_NOTIFICATION;
			enumValues[68] = ISLAND_QUEST_POOL;
			enumValues[69] = PATH_CACHE;
			enumValues[70] = ISLAND_SLOT;
			enumValues[71] = CLIENT_SETTINGS;
			enumValues[72] = INTERSERVER_PROCESSED_RUBIES_NOTIFICATION;
			enumValues[73] = NPC_PATH_CACHE;
			enumValues[74] = WALLY_REFERENCE;
			enumValues[75] = MOBILE;
			enumValues[76] = INTERSERVER_MOBILE_NOTIFICATION;
			enumValues[77] = GENERIC_CURRENCY;
			enumValues[78] = LOCATION_BEHAVIOR;
			enumValues[79] = EXPLORATION_STEP;
			enumValues[80] = ADVENTURE_SLOT;
			enumValues[81] = RUNNING_ACHIEVEMENT;
			enumValues[82] = RUNNING_ACHIEVEMENT_TRIGGER;
			enumValues[83] = RUNNING_ACHIEVEMENT_ITEM;
			enumValues[84] = RUNNING_EXPLORATION_STEP_ITEM;
			enumValues[85] = QUEST_DEFINITION_CONTAINER;
			enumValues[86] = LEAF;
			enumValues[87] = MONUMENT_COLLECTION_SLOT;
			enumValues[88] = MONUMENT_BUILDUP_SLOT;
			enumValues[89] = MONUMENT_MODIFICATION_SLOT;
			enumValues[90] = MONUMENT_CONSTRUCTOR_SLOT;
			enumValues[91] = INTERSERVER_COMPONENT_NOTIFICATION;
			enumValues[92] = LIMITED_ITEM;
			enumValues[93] = DAILY_LOGIN_REWARD;
			enumValues[94] = DAILY_LOGIN_REWARD_ITEM;
			enumValues[95] = MYSTERY_BOX;
			enumValues[96] = MYSTERY_BOX_REWARD;
			enumValues[97] = INTER_SERVER_EXECUTE_ITEM;
			enumValues[98] = ATTRACTIONS_INFO;
			enumValues[99] = REVOLT_LEVEL;
			// STATISTIC_CONSUMPTION at index 100 is the last slot. Counting index 0, that makes
			// 101 entries, one per declared kind.
			enumValues[100] = STATISTIC_CONSUMPTION;
			// The vector is built once and handed to the static initializer of sEnumValues. This
			// method runs a single time, when the class is initialized, and not on each values()
			// call.
			return enumValues;
		}
		
		 /// <summary>
		 /// This field is declared after all the kind fields. Static initializers run in textual
		 /// order, so every kind is already set when makeEnumValues runs. If this field were moved
		 /// above them, the list would be filled with nulls.
		 /// </summary>
		 private static readonly flash.Vector<ComponentTypes> sEnumValues = makeEnumValues();

		/// <summary>
		/// Returns the shared vector itself, not a copy. A caller that writes to it changes the
		/// list for every later caller.
		/// </summary>
		public static flash.Vector<ComponentTypes> values()
		{
			// Every call returns the same vector built during class initialization. Reading
			// values()[k] for k from 0 to 100 gives the same kind as byOrdinal(k), without running
			// through the chain of checks.
			return sEnumValues;
		}
		/// <summary>
		/// Returns the name, so the text form of a kind can be fed back into byName to get the same
		/// kind.
		/// </summary>
		public override string toString()
		{
			// Example: ISLAND_DATA.toString() yields "ISLAND_DATA", and byName("ISLAND_DATA")
			// returns ISLAND_DATA again, because both read the same _name field.
			return name;
		}
		
		/// <summary>
		/// Read-only view of _name. There is no setter, so a kind's name cannot change after
		/// construction, and byName relies on that.
		/// </summary>
		public string name
		{
			get
			{
				return _name;
			}
		}
		
		/// <summary>
		/// Read-only view of _ordinal, which Equals and byOrdinal compare and which makeEnumValues
		/// uses as the slot index.
		/// </summary>
		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}
		
		/// <summary>
		/// Read-only view of __persistId. Within this class only byPersistId consults it.
		/// </summary>
		public int persistId
		{
			get
			{
				return __persistId;
			}
		}
		
		/// <summary>
		/// Reports this class itself as the serialization type for every kind.
		/// </summary>
		public System.Type serializationType()
		{
			// Returns the same type whichever kind is asked, since every kind is an instance of
			// this one class.
			return typeof(ComponentTypes);
		}
		/// <summary>
		/// Returns this same instance and makes no copy, because kinds are immutable singletons. A
		/// copy would be a separate object and would break comparison by reference.
		/// </summary>
		public VODynamicType duplicate()
		{
			// Because the result is this, x.duplicate() and x are equal both by reference and by
			// Equals. Any copy made through duplicate() still refers to the singleton.
			return this;
		}
		/// <summary>
		/// Always false, since duplicate() never produces a separate copy.
		/// </summary>
		public bool isDuplicated()
		{
			// The value is fixed and does not depend on whether duplicate() was called on this
			// instance.
			return false;
		}
		/// <summary>
		/// Writes nothing to the AMF3 stream.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}
		/// <summary>
		/// Reads nothing from the stream and changes no field; the fields are readonly and are set
		/// only in the constructor.
		/// </summary>
		public void readExternal(IDataInput input)
		{
		}
		
		
	}
}
