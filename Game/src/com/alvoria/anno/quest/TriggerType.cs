/*
 * Defines a closed set of 65 quest trigger kinds as singleton objects. Each one carries a constant
 * name, an ordinal from 0 to 64 and a name used in XML. Three static lookups find a constant from
 * an ordinal, a name or an XML name by comparing the input against each constant in declaration
 * order, and they throw ArgumentException when nothing matches. values() returns a vector built
 * once, in which each slot index equals that constant's ordinal. Because C# runs static
 * initializers from top to bottom, every constant exists before that vector is filled. Duplication
 * hands back the same instance, so triggers can be compared by reference.
 */
using System;
using flash;
using String = System.String;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    /// <summary>
    /// An enum written as a class: a private constructor and 65 static readonly instances make up
    /// the whole set of values. Adding a value means touching five places together: a new static
    /// field with the next ordinal, a branch in byOrdinal, byName and byXMLName, and a slot in
    /// makeEnumValues together with its size.
    /// </summary>
    public class TriggerType : flash.Object, IExternalizable, Duplicable, VODynamicType
    {

        /// <summary>
        /// Constant identifier, identical to the static field's name; byName matches against it and
        /// toString returns it.
        /// </summary>
        private readonly String _name;
        /// <summary>
        /// Position of the value in the set, 0 through 64. It must equal the value's index in
        /// makeEnumValues, so that values()[k].ordinal == k holds.
        /// </summary>
        private readonly int _ordinal;
        /// <summary>
        /// Spelling used in XML. It is not always the lower-cased name, which is why byXMLName
        /// needs its own table of comparisons instead of converting the name.
        /// </summary>
        private readonly string __xMLName;
        /// <summary>
        /// Private, so code outside this class cannot create more TriggerType objects. The static
        /// fields below therefore stay the complete set, and reference equality between two
        /// triggers means equal values.
        /// </summary>
        private TriggerType(string name, int ordinal, string XMLName)
        {
            // All three fields are readonly and set only here, so a constant's name, ordinal and
            // XML name never change after the class is initialized.
            this._name = name;
            this._ordinal = ordinal;
            this.__xMLName = XMLName;
        }

        /// <summary>
        /// Ordinals run without gaps from 0 here to 64 at the last constant. These fields must stay
        /// above sEnumValues: C# runs static initializers in textual order, and if makeEnumValues
        /// ran first it would store null for every constant not yet created.
        /// </summary>
        public static readonly TriggerType UNSET = new TriggerType("UNSET", 0, "Unset");
        public static readonly TriggerType USER_ZOOM = new TriggerType("USER_ZOOM", 1, "user_zoom");
        public static readonly TriggerType USER_SCROLL = new TriggerType("USER_SCROLL", 2, "user_scroll");
        public static readonly TriggerType USER_KEY = new TriggerType("USER_KEY", 3, "user_key");
        public static readonly TriggerType USER_BUILDING = new TriggerType("USER_BUILDING", 4, "user_building");
        public static readonly TriggerType USER_BUTTON = new TriggerType("USER_BUTTON", 5, "user_button");
        public static readonly TriggerType USER_ONLINE = new TriggerType("USER_ONLINE", 6, "user_online");
        public static readonly TriggerType USER_WALLY_INACTIVE = new TriggerType("USER_WALLY_INACTIVE", 7, "user_wally_inactive");
        public static readonly TriggerType USER_WALLY_ACTIVE = new TriggerType("USER_WALLY_ACTIVE", 8, "user_wally_active");
        public static readonly TriggerType NOTIFICATION = new TriggerType("NOTIFICATION", 9, "notification");
        public static readonly TriggerType BUILDING_COUNT = new TriggerType("BUILDING_COUNT", 10, "building_count");
        public static readonly TriggerType STREET_COUNT = new TriggerType("STREET_COUNT", 11, "street_count");
        public static readonly TriggerType CITIZEN_COUNT = new TriggerType("CITIZEN_COUNT", 12, "citizen_count");
        public static readonly TriggerType LEVEL = new TriggerType("LEVEL", 13, "level");
        public static readonly TriggerType XP = new TriggerType("XP", 14, "xp");
        /// <summary>
        /// The XML name starts with a capital letter here, as it also does for UNSET and GOODS.
        /// byXMLName compares with exact case, so "coins" would not find this value.
        /// </summary>
        public static readonly TriggerType COINS = new TriggerType("COINS", 15, "Coins");
        public static readonly TriggerType GOODS = new TriggerType("GOODS", 16, "Goods");
        public static readonly TriggerType TIMER = new TriggerType("TIMER", 17, "timer");
        public static readonly TriggerType ACHIEVEMENT = new TriggerType("ACHIEVEMENT", 18, "achievement");
        public static readonly TriggerType CASH_FLOW = new TriggerType("CASH_FLOW", 19, "cash_flow");
        public static readonly TriggerType DELTA_CITIZEN = new TriggerType("DELTA_CITIZEN", 20, "delta_citizen");
        /// <summary>
        /// The XML name is "produce" rather than "delta_produce", so XML has to use that exact
        /// string to resolve to DELTA_PRODUCE.
        /// </summary>
        public static readonly TriggerType DELTA_PRODUCE = new TriggerType("DELTA_PRODUCE", 21, "produce");
        public static readonly TriggerType EFFICIENCY_QUOTA = new TriggerType("EFFICIENCY_QUOTA", 22, "efficiency_quota");
        public static readonly TriggerType GOODS_QUOTA = new TriggerType("GOODS_QUOTA", 23, "goods_quota");
        public static readonly TriggerType GOODS_CONSUMPTION = new TriggerType("GOODS_CONSUMPTION", 24, "goods_consumption");
        public static readonly TriggerType UPGRADEABLE_RESIDENCES = new TriggerType("UPGRADEABLE_RESIDENCES", 25, "upgradeable_residences");
        public static readonly TriggerType RESIDENCE_COUNT_BY_LEVEL = new TriggerType("RESIDENCE_COUNT_BY_LEVEL", 26, "residence_count_by_level");
        public static readonly TriggerType SATISFIED_NEEDS = new TriggerType("SATISFIED_NEEDS", 27, "satisfied_needs");
        public static readonly TriggerType HAS_INFLUENCE_AREA = new TriggerType("HAS_INFLUENCE_AREA", 28, "has_influence_area");
        public static readonly TriggerType TASK = new TriggerType("TASK", 29, "task");
        public static readonly TriggerType SHIP_COUNT = new TriggerType("SHIP_COUNT", 30, "ship_count");
        public static readonly TriggerType SHIP_COUNT_BY_TASK = new TriggerType("SHIP_COUNT_BY_TASK", 31, "ship_count_by_task");
        public static readonly TriggerType SHIP_COUNT_BY_SUBTASK = new TriggerType("SHIP_COUNT_BY_SUBTASK", 32, "ship_count_by_subtask");
        public static readonly TriggerType SHIP_COUNT_BY_SIZE = new TriggerType("SHIP_COUNT_BY_SIZE", 33, "ship_count_by_size");
        public static readonly TriggerType ISLAND_COUNT = new TriggerType("ISLAND_COUNT", 34, "island_count");
        public static readonly TriggerType PENDING_ISLAND_COUNT = new TriggerType("PENDING_ISLAND_COUNT", 35, "pending_island_count");
        public static readonly TriggerType TRANSPORT_ROUTE_COUNT = new TriggerType("TRANSPORT_ROUTE_COUNT", 36, "transport_route_count");
        public static readonly TriggerType ACTIVE_TRANSPORT_ROUTE_COUNT = new TriggerType("ACTIVE_TRANSPORT_ROUTE_COUNT", 37, "active_transport_route_count");
        public static readonly TriggerType UNEXPLORED_SECTOR_COUNT = new TriggerType("UNEXPLORED_SECTOR_COUNT", 38, "unexplored_sector_count");
        public static readonly TriggerType SECTOR_EXPLORED = new TriggerType("SECTOR_EXPLORED", 39, "sector_explored");
        public static readonly TriggerType STORAGE_CAPACITY = new TriggerType("STORAGE_CAPACITY", 40, "storage_capacity");
        /// <summary>
        /// The field name is plural but the XML name is singular, "current_task". byName expects
        /// "CURRENT_TASKS" and byXMLName expects "current_task".
        /// </summary>
        public static readonly TriggerType CURRENT_TASKS = new TriggerType("CURRENT_TASKS", 41, "current_task");
        public static readonly TriggerType DELIVER_GOODS = new TriggerType("DELIVER_GOODS", 42, "deliver_goods");
        public static readonly TriggerType DELIVER_COINS = new TriggerType("DELIVER_COINS", 43, "deliver_coins");
        public static readonly TriggerType HAS_ITEM = new TriggerType("HAS_ITEM", 44, "has_item");
        public static readonly TriggerType FRIEND_COUNT = new TriggerType("FRIEND_COUNT", 45, "friend_count");
        public static readonly TriggerType HAS_NPC_FRIEND = new TriggerType("HAS_NPC_FRIEND", 46, "has_npc_friend");
        public static readonly TriggerType APPLIED_ITEMS = new TriggerType("APPLIED_ITEMS", 47, "applied_items");
        public static readonly TriggerType APPLIED_ITEMS_ON_SHIP = new TriggerType("APPLIED_ITEMS_ON_SHIP", 48, "applied_items_on_ship");
        public static readonly TriggerType APPLIED_ITEMS_ON_BUILDING = new TriggerType("APPLIED_ITEMS_ON_BUILDING", 49, "applied_items_on_building");
        public static readonly TriggerType WEEKDAY = new TriggerType("WEEKDAY", 50, "weekday");
        public static readonly TriggerType HOUR = new TriggerType("HOUR", 51, "hour");
        public static readonly TriggerType HAS_AVATAR = new TriggerType("HAS_AVATAR", 52, "has_avatar");
        public static readonly TriggerType HAS_UPGRADE_LEVEL = new TriggerType("HAS_UPGRADE_LEVEL", 53, "has_upgrade_level");
        public static readonly TriggerType IS_MOBILE_GUEST_ACCOUNT_ACTIVE = new TriggerType("IS_MOBILE_GUEST_ACCOUNT_ACTIVE", 54, "is_mobile_guest_account_active");
        public static readonly TriggerType HAS_FERTILITY = new TriggerType("HAS_FERTILITY", 55, "has_fertility");
        public static readonly TriggerType HAS_FERTILITY_ON_PENDING = new TriggerType("HAS_FERTILITY_ON_PENDING", 56, "has_fertility_on_pending");
        public static readonly TriggerType HAS_ISLAND_SIZE = new TriggerType("HAS_ISLAND_SIZE", 57, "has_island_size");
        public static readonly TriggerType HAS_MISSING_FIELDS = new TriggerType("HAS_MISSING_FIELDS", 58, "has_missing_fields");
        public static readonly TriggerType HAS_DEPOSIT = new TriggerType("HAS_DEPOSIT", 59, "has_deposit");
        public static readonly TriggerType IS_STARTING_ISLAND = new TriggerType("IS_STARTING_ISLAND", 60, "is_starting_island");
        public static readonly TriggerType IS_SHOP_ISLAND = new TriggerType("IS_SHOP_ISLAND", 61, "is_shop_island");
        public static readonly TriggerType IS_COLONY_ISLAND = new TriggerType("IS_COLONY_ISLAND", 62, "is_colony_island");
        public static readonly TriggerType HAS_PERMANENT_TRANSFER_ROUTE = new TriggerType("HAS_PERMANENT_TRANSFER_ROUTE", 63, "hos_permanent_transfer_route");
        public static readonly TriggerType HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS = new TriggerType("HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS", 64, "hos_permanent_transfer_route_with_goods");

        /// <summary>
        /// Declared after all 65 constants so that every field makeEnumValues reads has already
        /// been assigned. Built once during static initialization and shared by every call to
        /// values().
        /// </summary>
        private static readonly Vector<TriggerType> sEnumValues = makeEnumValues();
        /// <summary>
        /// Resolves an ordinal by testing it against each constant's ordinal in declaration order
        /// and returning the first match. For example, 13 fails the checks for UNSET through XP's
        /// predecessors and matches LEVEL on the fourteenth comparison. Any value outside 0 to 64,
        /// such as -1 or 65, falls through every check to the exception.
        /// </summary>
        public static TriggerType byOrdinal(int ordinal)
        {
            // The comparison reads each constant's ordinal property instead of a literal, so the
            // match follows the field values. If two constants ever shared an ordinal, the one
            // listed first would always win.
            if(ordinal == UNSET.ordinal)
            return UNSET;

            if(ordinal == USER_ZOOM.ordinal)
            return USER_ZOOM;

            if(ordinal == USER_SCROLL.ordinal)
            return USER_SCROLL;

            if(ordinal == USER_KEY.ordinal)
            return USER_KEY;

            if(ordinal == USER_BUILDING.ordinal)
            return USER_BUILDING;

            if(ordinal == USER_BUTTON.ordinal)
            return USER_BUTTON;

            if(ordinal == USER_ONLINE.ordinal)
            return USER_ONLINE;

            if(ordinal == USER_WALLY_INACTIVE.ordinal)
            return USER_WALLY_INACTIVE;

            if(ordinal == USER_WALLY_ACTIVE.ordinal)
            return USER_WALLY_ACTIVE;

            if(ordinal == NOTIFICATION.ordinal)
            return NOTIFICATION;

            if(ordinal == BUILDING_COUNT.ordinal)
            return BUILDING_COUNT;

            if(ordinal == STREET_COUNT.ordinal)
            return STREET_COUNT;

            if(ordinal == CITIZEN_COUNT.ordinal)
            return CITIZEN_COUNT;

            if(ordinal == LEVEL.ordinal)
            return LEVEL;

            if(ordinal == XP.ordinal)
            return XP;

            if(ordinal == COINS.ordinal)
            return COINS;

            if(ordinal == GOODS.ordinal)
            return GOODS;

            if(ordinal == TIMER.ordinal)
            return TIMER;

            if(ordinal == ACHIEVEMENT.ordinal)
            return ACHIEVEMENT;

            if(ordinal == CASH_FLOW.ordinal)
            return CASH_FLOW;

            if(ordinal == DELTA_CITIZEN.ordinal)
            return DELTA_CITIZEN;

            if(ordinal == DELTA_PRODUCE.ordinal)
            return DELTA_PRODUCE;

            if(ordinal == EFFICIENCY_QUOTA.ordinal)
            return EFFICIENCY_QUOTA;

            if(ordinal == GOODS_QUOTA.ordinal)
            return GOODS_QUOTA;

            if(ordinal == GOODS_CONSUMPTION.ordinal)
            return GOODS_CONSUMPTION;

            if(ordinal == UPGRADEABLE_RESIDENCES.ordinal)
            return UPGRADEABLE_RESIDENCES;

            if(ordinal == RESIDENCE_COUNT_BY_LEVEL.ordinal)
            return RESIDENCE_COUNT_BY_LEVEL;

            if(ordinal == SATISFIED_NEEDS.ordinal)
            return SATISFIED_NEEDS;

            if(ordinal == HAS_INFLUENCE_AREA.ordinal)
            return HAS_INFLUENCE_AREA;

            if(ordinal == TASK.ordinal)
            return TASK;

            if(ordinal == SHIP_COUNT.ordinal)
            return SHIP_COUNT;

            if(ordinal == SHIP_COUNT_BY_TASK.ordinal)
            return SHIP_COUNT_BY_TASK;

            if(ordinal == SHIP_COUNT_BY_SUBTASK.ordinal)
            return SHIP_COUNT_BY_SUBTASK;

            if(ordinal == SHIP_COUNT_BY_SIZE.ordinal)
            return SHIP_COUNT_BY_SIZE;

            if(ordinal == ISLAND_COUNT.ordinal)
            return ISLAND_COUNT;

            if(ordinal == PENDING_ISLAND_COUNT.ordinal)
            return PENDING_ISLAND_COUNT;

            if(ordinal == TRANSPORT_ROUTE_COUNT.ordinal)
            return TRANSPORT_ROUTE_COUNT;

            if(ordinal == ACTIVE_TRANSPORT_ROUTE_COUNT.ordinal)
            return ACTIVE_TRANSPORT_ROUTE_COUNT;

            if(ordinal == UNEXPLORED_SECTOR_COUNT.ordinal)
            return UNEXPLORED_SECTOR_COUNT;

            if(ordinal == SECTOR_EXPLORED.ordinal)
            return SECTOR_EXPLORED;

            if(ordinal == STORAGE_CAPACITY.ordinal)
            return STORAGE_CAPACITY;

            if(ordinal == CURRENT_TASKS.ordinal)
            return CURRENT_TASKS;

            if(ordinal == DELIVER_GOODS.ordinal)
            return DELIVER_GOODS;

            if(ordinal == DELIVER_COINS.ordinal)
            return DELIVER_COINS;

            if(ordinal == HAS_ITEM.ordinal)
            return HAS_ITEM;

            if(ordinal == FRIEND_COUNT.ordinal)
            return FRIEND_COUNT;

            if(ordinal == HAS_NPC_FRIEND.ordinal)
            return HAS_NPC_FRIEND;

            if(ordinal == APPLIED_ITEMS.ordinal)
            return APPLIED_ITEMS;

            if(ordinal == APPLIED_ITEMS_ON_SHIP.ordinal)
            return APPLIED_ITEMS_ON_SHIP;

            if(ordinal == APPLIED_ITEMS_ON_BUILDING.ordinal)
            return APPLIED_ITEMS_ON_BUILDING;

            if(ordinal == WEEKDAY.ordinal)
            return WEEKDAY;

            if(ordinal == HOUR.ordinal)
            return HOUR;

            if(ordinal == HAS_AVATAR.ordinal)
            return HAS_AVATAR;

            if(ordinal == HAS_UPGRADE_LEVEL.ordinal)
            return HAS_UPGRADE_LEVEL;

            if(ordinal == IS_MOBILE_GUEST_ACCOUNT_ACTIVE.ordinal)
            return IS_MOBILE_GUEST_ACCOUNT_ACTIVE;

            if(ordinal == HAS_FERTILITY.ordinal)
            return HAS_FERTILITY;

            if(ordinal == HAS_FERTILITY_ON_PENDING.ordinal)
            return HAS_FERTILITY_ON_PENDING;

            if(ordinal == HAS_ISLAND_SIZE.ordinal)
            return HAS_ISLAND_SIZE;

            if(ordinal == HAS_MISSING_FIELDS.ordinal)
            return HAS_MISSING_FIELDS;

            if(ordinal == HAS_DEPOSIT.ordinal)
            return HAS_DEPOSIT;

            if(ordinal == IS_STARTING_ISLAND.ordinal)
            return IS_STARTING_ISLAND;

            if(ordinal == IS_SHOP_ISLAND.ordinal)
            return IS_SHOP_ISLAND;

            if(ordinal == IS_COLONY_ISLAND.ordinal)
            return IS_COLONY_ISLAND;

            if(ordinal == HAS_PERMANENT_TRANSFER_ROUTE.ordinal)
            return HAS_PERMANENT_TRANSFER_ROUTE;

            if(ordinal == HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.ordinal)
            return HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;

            // Reached only when no constant has this ordinal. The message includes the rejected
            // number for diagnosis.
            throw new ArgumentException("No TriggerType value found for ordinal " + ordinal);
        }

        /// <summary>
        /// Looks up a constant by its identifier, such as "SHIP_COUNT", using String.Equals, which
        /// is ordinal and case-sensitive, so "ship_count" or "Ship_Count" does not match. The
        /// method calls Equals on the argument itself, so a null name throws NullReferenceException
        /// before any comparison rather than the ArgumentException below.
        /// </summary>
        public static TriggerType byName(string name)
        {
            // Checks run in declaration order, so the cost grows with position: a name near the
            // end, like HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS, is found only after 65
            // comparisons.
            if(name.Equals(UNSET.name))
            return UNSET;

            if(name.Equals(USER_ZOOM.name))
            return USER_ZOOM;

            if(name.Equals(USER_SCROLL.name))
            return USER_SCROLL;

            if(name.Equals(USER_KEY.name))
            return USER_KEY;

            if(name.Equals(USER_BUILDING.name))
            return USER_BUILDING;

            if(name.Equals(USER_BUTTON.name))
            return USER_BUTTON;

            if(name.Equals(USER_ONLINE.name))
            return USER_ONLINE;

            if(name.Equals(USER_WALLY_INACTIVE.name))
            return USER_WALLY_INACTIVE;

            if(name.Equals(USER_WALLY_ACTIVE.name))
            return USER_WALLY_ACTIVE;

            if(name.Equals(NOTIFICATION.name))
            return NOTIFICATION;

            if(name.Equals(BUILDING_COUNT.name))
            return BUILDING_COUNT;

            if(name.Equals(STREET_COUNT.name))
            return STREET_COUNT;

            if(name.Equals(CITIZEN_COUNT.name))
            return CITIZEN_COUNT;

            if(name.Equals(LEVEL.name))
            return LEVEL;

            if(name.Equals(XP.name))
            return XP;

            if(name.Equals(COINS.name))
            return COINS;

            if(name.Equals(GOODS.name))
            return GOODS;

            if(name.Equals(TIMER.name))
            return TIMER;

            if(name.Equals(ACHIEVEMENT.name))
            return ACHIEVEMENT;

            if(name.Equals(CASH_FLOW.name))
            return CASH_FLOW;

            if(name.Equals(DELTA_CITIZEN.name))
            return DELTA_CITIZEN;

            if(name.Equals(DELTA_PRODUCE.name))
            return DELTA_PRODUCE;

            if(name.Equals(EFFICIENCY_QUOTA.name))
            return EFFICIENCY_QUOTA;

            if(name.Equals(GOODS_QUOTA.name))
            return GOODS_QUOTA;

            if(name.Equals(GOODS_CONSUMPTION.name))
            return GOODS_CONSUMPTION;

            if(name.Equals(UPGRADEABLE_RESIDENCES.name))
            return UPGRADEABLE_RESIDENCES;

            if(name.Equals(RESIDENCE_COUNT_BY_LEVEL.name))
            return RESIDENCE_COUNT_BY_LEVEL;

            if(name.Equals(SATISFIED_NEEDS.name))
            return SATISFIED_NEEDS;

            if(name.Equals(HAS_INFLUENCE_AREA.name))
            return HAS_INFLUENCE_AREA;

            if(name.Equals(TASK.name))
            return TASK;

            if(name.Equals(SHIP_COUNT.name))
            return SHIP_COUNT;

            if(name.Equals(SHIP_COUNT_BY_TASK.name))
            return SHIP_COUNT_BY_TASK;

            if(name.Equals(SHIP_COUNT_BY_SUBTASK.name))
            return SHIP_COUNT_BY_SUBTASK;

            if(name.Equals(SHIP_COUNT_BY_SIZE.name))
            return SHIP_COUNT_BY_SIZE;

            if(name.Equals(ISLAND_COUNT.name))
            return ISLAND_COUNT;

            if(name.Equals(PENDING_ISLAND_COUNT.name))
            return PENDING_ISLAND_COUNT;

            if(name.Equals(TRANSPORT_ROUTE_COUNT.name))
            return TRANSPORT_ROUTE_COUNT;

            if(name.Equals(ACTIVE_TRANSPORT_ROUTE_COUNT.name))
            return ACTIVE_TRANSPORT_ROUTE_COUNT;

            if(name.Equals(UNEXPLORED_SECTOR_COUNT.name))
            return UNEXPLORED_SECTOR_COUNT;

            if(name.Equals(SECTOR_EXPLORED.name))
            return SECTOR_EXPLORED;

            if(name.Equals(STORAGE_CAPACITY.name))
            return STORAGE_CAPACITY;

            if(name.Equals(CURRENT_TASKS.name))
            return CURRENT_TASKS;

            if(name.Equals(DELIVER_GOODS.name))
            return DELIVER_GOODS;

            if(name.Equals(DELIVER_COINS.name))
            return DELIVER_COINS;

            if(name.Equals(HAS_ITEM.name))
            return HAS_ITEM;

            if(name.Equals(FRIEND_COUNT.name))
            return FRIEND_COUNT;

            if(name.Equals(HAS_NPC_FRIEND.name))
            return HAS_NPC_FRIEND;

            if(name.Equals(APPLIED_ITEMS.name))
            return APPLIED_ITEMS;

            if(name.Equals(APPLIED_ITEMS_ON_SHIP.name))
            return APPLIED_ITEMS_ON_SHIP;

            if(name.Equals(APPLIED_ITEMS_ON_BUILDING.name))
            return APPLIED_ITEMS_ON_BUILDING;

            if(name.Equals(WEEKDAY.name))
            return WEEKDAY;

            if(name.Equals(HOUR.name))
            return HOUR;

            if(name.Equals(HAS_AVATAR.name))
            return HAS_AVATAR;

            if(name.Equals(HAS_UPGRADE_LEVEL.name))
            return HAS_UPGRADE_LEVEL;

            if(name.Equals(IS_MOBILE_GUEST_ACCOUNT_ACTIVE.name))
            return IS_MOBILE_GUEST_ACCOUNT_ACTIVE;

            if(name.Equals(HAS_FERTILITY.name))
            return HAS_FERTILITY;

            if(name.Equals(HAS_FERTILITY_ON_PENDING.name))
            return HAS_FERTILITY_ON_PENDING;

            if(name.Equals(HAS_ISLAND_SIZE.name))
            return HAS_ISLAND_SIZE;

            if(name.Equals(HAS_MISSING_FIELDS.name))
            return HAS_MISSING_FIELDS;

            if(name.Equals(HAS_DEPOSIT.name))
            return HAS_DEPOSIT;

            if(name.Equals(IS_STARTING_ISLAND.name))
            return IS_STARTING_ISLAND;

            if(name.Equals(IS_SHOP_ISLAND.name))
            return IS_SHOP_ISLAND;

            if(name.Equals(IS_COLONY_ISLAND.name))
            return IS_COLONY_ISLAND;

            if(name.Equals(HAS_PERMANENT_TRANSFER_ROUTE.name))
            return HAS_PERMANENT_TRANSFER_ROUTE;

            if(name.Equals(HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.name))
            return HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;

            // An empty string or any unknown identifier ends up here. The exception carries the
            // input text so the caller can see what failed to resolve.
            throw new ArgumentException("No TriggerType value found for name "+name);
        }

        /// <summary>
        /// Maps a string taken from XML to its constant. Matching is exact, case included, against
        /// each constant's XMLName in declaration order. For example, "user_zoom" returns
        /// USER_ZOOM, while "USER_ZOOM" or "Unset " with a trailing space finds nothing. As with
        /// byName, a null argument fails on the Equals call itself, with NullReferenceException.
        /// </summary>
        public static TriggerType byXMLName(string XMLName)
        {
            // The first test is against "Unset" with a capital U, so the lower-case "unset" does
            // not resolve to UNSET.
            if(XMLName.Equals(UNSET.XMLName))
            return UNSET;

            if(XMLName.Equals(USER_ZOOM.XMLName))
            return USER_ZOOM;

            if(XMLName.Equals(USER_SCROLL.XMLName))
            return USER_SCROLL;

            if(XMLName.Equals(USER_KEY.XMLName))
            return USER_KEY;

            if(XMLName.Equals(USER_BUILDING.XMLName))
            return USER_BUILDING;

            if(XMLName.Equals(USER_BUTTON.XMLName))
            return USER_BUTTON;

            if(XMLName.Equals(USER_ONLINE.XMLName))
            return USER_ONLINE;

            if(XMLName.Equals(USER_WALLY_INACTIVE.XMLName))
            return USER_WALLY_INACTIVE;

            if(XMLName.Equals(USER_WALLY_ACTIVE.XMLName))
            return USER_WALLY_ACTIVE;

            if(XMLName.Equals(NOTIFICATION.XMLName))
            return NOTIFICATION;

            if(XMLName.Equals(BUILDING_COUNT.XMLName))
            return BUILDING_COUNT;

            if(XMLName.Equals(STREET_COUNT.XMLName))
            return STREET_COUNT;

            if(XMLName.Equals(CITIZEN_COUNT.XMLName))
            return CITIZEN_COUNT;

            if(XMLName.Equals(LEVEL.XMLName))
            return LEVEL;

            if(XMLName.Equals(XP.XMLName))
            return XP;

            if(XMLName.Equals(COINS.XMLName))
            return COINS;

            if(XMLName.Equals(GOODS.XMLName))
            return GOODS;

            if(XMLName.Equals(TIMER.XMLName))
            return TIMER;

            if(XMLName.Equals(ACHIEVEMENT.XMLName))
            return ACHIEVEMENT;

            if(XMLName.Equals(CASH_FLOW.XMLName))
            return CASH_FLOW;

            if(XMLName.Equals(DELTA_CITIZEN.XMLName))
            return DELTA_CITIZEN;

            if(XMLName.Equals(DELTA_PRODUCE.XMLName))
            return DELTA_PRODUCE;

            if(XMLName.Equals(EFFICIENCY_QUOTA.XMLName))
            return EFFICIENCY_QUOTA;

            if(XMLName.Equals(GOODS_QUOTA.XMLName))
            return GOODS_QUOTA;

            if(XMLName.Equals(GOODS_CONSUMPTION.XMLName))
            return GOODS_CONSUMPTION;

            if(XMLName.Equals(UPGRADEABLE_RESIDENCES.XMLName))
            return UPGRADEABLE_RESIDENCES;

            if(XMLName.Equals(RESIDENCE_COUNT_BY_LEVEL.XMLName))
            return RESIDENCE_COUNT_BY_LEVEL;

            if(XMLName.Equals(SATISFIED_NEEDS.XMLName))
            return SATISFIED_NEEDS;

            if(XMLName.Equals(HAS_INFLUENCE_AREA.XMLName))
            return HAS_INFLUENCE_AREA;

            if(XMLName.Equals(TASK.XMLName))
            return TASK;

            if(XMLName.Equals(SHIP_COUNT.XMLName))
            return SHIP_COUNT;

            if(XMLName.Equals(SHIP_COUNT_BY_TASK.XMLName))
            return SHIP_COUNT_BY_TASK;

            if(XMLName.Equals(SHIP_COUNT_BY_SUBTASK.XMLName))
            return SHIP_COUNT_BY_SUBTASK;

            if(XMLName.Equals(SHIP_COUNT_BY_SIZE.XMLName))
            return SHIP_COUNT_BY_SIZE;

            if(XMLName.Equals(ISLAND_COUNT.XMLName))
            return ISLAND_COUNT;

            if(XMLName.Equals(PENDING_ISLAND_COUNT.XMLName))
            return PENDING_ISLAND_COUNT;

            if(XMLName.Equals(TRANSPORT_ROUTE_COUNT.XMLName))
            return TRANSPORT_ROUTE_COUNT;

            if(XMLName.Equals(ACTIVE_TRANSPORT_ROUTE_COUNT.XMLName))
            return ACTIVE_TRANSPORT_ROUTE_COUNT;

            if(XMLName.Equals(UNEXPLORED_SECTOR_COUNT.XMLName))
            return UNEXPLORED_SECTOR_COUNT;

            if(XMLName.Equals(SECTOR_EXPLORED.XMLName))
            return SECTOR_EXPLORED;

            if(XMLName.Equals(STORAGE_CAPACITY.XMLName))
            return STORAGE_CAPACITY;

            if(XMLName.Equals(CURRENT_TASKS.XMLName))
            return CURRENT_TASKS;

            if(XMLName.Equals(DELIVER_GOODS.XMLName))
            return DELIVER_GOODS;

            if(XMLName.Equals(DELIVER_COINS.XMLName))
            return DELIVER_COINS;

            if(XMLName.Equals(HAS_ITEM.XMLName))
            return HAS_ITEM;

            if(XMLName.Equals(FRIEND_COUNT.XMLName))
            return FRIEND_COUNT;

            if(XMLName.Equals(HAS_NPC_FRIEND.XMLName))
            return HAS_NPC_FRIEND;

            if(XMLName.Equals(APPLIED_ITEMS.XMLName))
            return APPLIED_ITEMS;

            if(XMLName.Equals(APPLIED_ITEMS_ON_SHIP.XMLName))
            return APPLIED_ITEMS_ON_SHIP;

            if(XMLName.Equals(APPLIED_ITEMS_ON_BUILDING.XMLName))
            return APPLIED_ITEMS_ON_BUILDING;

            if(XMLName.Equals(WEEKDAY.XMLName))
            return WEEKDAY;

            if(XMLName.Equals(HOUR.XMLName))
            return HOUR;

            if(XMLName.Equals(HAS_AVATAR.XMLName))
            return HAS_AVATAR;

            if(XMLName.Equals(HAS_UPGRADE_LEVEL.XMLName))
            return HAS_UPGRADE_LEVEL;

            if(XMLName.Equals(IS_MOBILE_GUEST_ACCOUNT_ACTIVE.XMLName))
            return IS_MOBILE_GUEST_ACCOUNT_ACTIVE;

            if(XMLName.Equals(HAS_FERTILITY.XMLName))
            return HAS_FERTILITY;

            if(XMLName.Equals(HAS_FERTILITY_ON_PENDING.XMLName))
            return HAS_FERTILITY_ON_PENDING;

            if(XMLName.Equals(HAS_ISLAND_SIZE.XMLName))
            return HAS_ISLAND_SIZE;

            if(XMLName.Equals(HAS_MISSING_FIELDS.XMLName))
            return HAS_MISSING_FIELDS;

            if(XMLName.Equals(HAS_DEPOSIT.XMLName))
            return HAS_DEPOSIT;

            if(XMLName.Equals(IS_STARTING_ISLAND.XMLName))
            return IS_STARTING_ISLAND;

            if(XMLName.Equals(IS_SHOP_ISLAND.XMLName))
            return IS_SHOP_ISLAND;

            if(XMLName.Equals(IS_COLONY_ISLAND.XMLName))
            return IS_COLONY_ISLAND;

            if(XMLName.Equals(HAS_PERMANENT_TRANSFER_ROUTE.XMLName))
            return HAS_PERMANENT_TRANSFER_ROUTE;

            if(XMLName.Equals(HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS.XMLName))
            return HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;

            // Thrown for any string that matches no constant's XMLName, including the constant
            // identifiers themselves when they differ from the XML spelling.
            throw new ArgumentException("No TriggerType value found for XMLName "+XMLName);
        }

        /// <summary>
        /// Builds the array behind values(). Each constant is stored at the index equal to its
        /// ordinal, so a caller holding an ordinal k in range can read values()[k] directly instead
        /// of scanning with byOrdinal.
        /// </summary>
        private static Vector<TriggerType> makeEnumValues()
        {
            // Sized to 65, one slot for each ordinal from 0 to 64. The number must grow along with
            // the set of constants.
            Vector<TriggerType> result = new Vector<TriggerType>(65);
            // Index and ordinal agree on every line below, for instance result[13] is LEVEL, whose
            // ordinal is 13. A mismatch here would make values()[k] disagree with byOrdinal(k).
            result[0] = UNSET;
            result[1] = USER_ZOOM;
            result[2] = USER_SCROLL;
            result[3] = USER_KEY;
            result[4] = USER_BUILDING;
            result[5] = USER_BUTTON;
            result[6] = USER_ONLINE;
            result[7] = USER_WALLY_INACTIVE;
            result[8] = USER_WALLY_ACTIVE;
            result[9] = NOTIFICATION;
            result[10] = BUILDING_COUNT;
            result[11] = STREET_COUNT;
            result[12] = CITIZEN_COUNT;
            result[13] = LEVEL;
            result[14] = XP;
            result[15] = COINS;
            result[16] = GOODS;
            result[17] = TIMER;
            result[18] = ACHIEVEMENT;
            result[19] = CASH_FLOW;
            result[20] = DELTA_CITIZEN;
            result[21] = DELTA_PRODUCE;
            result[22] = EFFICIENCY_QUOTA;
            result[23] = GOODS_QUOTA;
            result[24] = GOODS_CONSUMPTION;
            result[25] = UPGRADEABLE_RESIDENCES;
            result[26] = RESIDENCE_COUNT_BY_LEVEL;
            result[27] = SATISFIED_NEEDS;
            result[28] = HAS_INFLUENCE_AREA;
            result[29] = TASK;
            result[30] = SHIP_COUNT;
            result[31] = SHIP_COUNT_BY_TASK;
            result[32] = SHIP_COUNT_BY_SUBTASK;
            result[33] = SHIP_COUNT_BY_SIZE;
            result[34] = ISLAND_COUNT;
            result[35] = PENDING_ISLAND_COUNT;
            result[36] = TRANSPORT_ROUTE_COUNT;
            result[37] = ACTIVE_TRANSPORT_ROUTE_COUNT;
            result[38] = UNEXPLORED_SECTOR_COUNT;
            result[39] = SECTOR_EXPLORED;
            result[40] = STORAGE_CAPACITY;
            result[41] = CURRENT_TASKS;
            result[42] = DELIVER_GOODS;
            result[43] = DELIVER_COINS;
            result[44] = HAS_ITEM;
            result[45] = FRIEND_COUNT;
            result[46] = HAS_NPC_FRIEND;
            result[47] = APPLIED_ITEMS;
            result[48] = APPLIED_ITEMS_ON_SHIP;
            result[49] = APPLIED_ITEMS_ON_BUILDING;
            result[50] = WEEKDAY;
            result[51] = HOUR;
            result[52] = HAS_AVATAR;
            result[53] = HAS_UPGRADE_LEVEL;
            result[54] = IS_MOBILE_GUEST_ACCOUNT_ACTIVE;
            result[55] = HAS_FERTILITY;
            result[56] = HAS_FERTILITY_ON_PENDING;
            result[57] = HAS_ISLAND_SIZE;
            result[58] = HAS_MISSING_FIELDS;
            result[59] = HAS_DEPOSIT;
            result[60] = IS_STARTING_ISLAND;
            result[61] = IS_SHOP_ISLAND;
            result[62] = IS_COLONY_ISLAND;
            result[63] = HAS_PERMANENT_TRANSFER_ROUTE;
            result[64] = HAS_PERMANENT_TRANSFER_ROUTE_WITH_GOODS;
            // Returned once and kept in sEnumValues for the life of the program.
            return result;
        }
        
        /// <summary>
        /// Returns the shared static vector itself, not a copy. Every caller sees the same object,
        /// and a write into it made through this reference would be visible to all later callers.
        /// </summary>
        public static Vector<TriggerType> values()
        {
            return sEnumValues;
        }
        /// <summary>
        /// Yields the constant identifier, such as "LEVEL", not the XML name. To get back the same
        /// constant from this text, use byName, not byXMLName.
        /// </summary>
        public override String toString()
        {
            return name;
        }
        
        /// <summary>
        /// Identifier matched by byName and printed by toString.
        /// </summary>
        public String name
        {
            get {return _name;}
        }
        
        /// <summary>
        /// Zero-based position of the value, matched by byOrdinal and equal to its index in
        /// values().
        /// </summary>
        public int ordinal
        {
            get {return _ordinal;}
        }

        /// <summary>
        /// Exact string that byXMLName compares against; its case and spelling can differ from the
        /// constant identifier.
        /// </summary>
        public string XMLName
        {
            get { return __xMLName; }
        }

        /// <summary>
        /// Reports TriggerType as the concrete type for serialization, whatever reference type the
        /// caller holds.
        /// </summary>
        public Type serializationType()
        {
            return typeof(TriggerType);
        }
        
        /// <summary>
        /// Returns the same instance instead of a new object. Each value therefore stays a
        /// singleton even when the surrounding data is duplicated, so comparing by reference still
        /// works afterward.
        /// </summary>
        public VODynamicType  duplicate()
        {
            return this;
        }
        
        /// <summary>
        /// Always false, because duplicate never creates a separate object.
        /// </summary>
        public Boolean  isDuplicated()
        {
            return false;
        }
        
        /// <summary>
        /// The body is empty, so no field of this instance is written to the AMF3 output stream.
        /// </summary>
        public  void  writeExternal(IDataOutput output)
        {
        }
        
        /// <summary>
        /// The body is empty, so nothing is consumed from the input stream and the readonly fields
        /// keep the values set in the constructor.
        /// </summary>
        public  void  readExternal(IDataInput input)
        {
        }
    }
}
