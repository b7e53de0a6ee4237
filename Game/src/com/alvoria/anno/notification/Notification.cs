/*
 * Defines a fixed set of notification kinds as an enumeration-style class, where each kind is one
 * shared instance holding a name string and an integer ordinal, created once by static field
 * initializers. byOrdinal and byName turn an integer or a string back into the matching instance
 * by testing the constants one after another in declaration order, and throw ArgumentException
 * when nothing matches. values() hands out a vector that is filled once, in ordinal order, when
 * the class is initialized. The type also implements the FluorineFx AMF3 IExternalizable interface
 * plus Duplicable and VODynamicType, and its methods for those hand back the instance itself and
 * report Notification as its serialization type.
 */
using System;
using flash;
using String = System.String;

namespace com.alvoria.anno.notification {
	/// <summary>
	/// Because the only constructor is private, the 69 static fields below are the only instances
	/// that can exist, so two references to the same kind always point at the same object and can
	/// be compared by reference as well as by ordinal or name.
	/// </summary>
	public class Notification : flash.Object,
	                            FluorineFx.AMF3.IExternalizable,
	                            Duplicable,
	                            VODynamicType
	{
	    /// <summary>
	    /// The kind's identifier, equal to the field name it is stored under; byName matches
	    /// against it and toString returns it.
	    /// </summary>
	    private readonly String _name;
	    /// <summary>
	    /// Position of the kind in the sequence 0 through 68; byOrdinal matches against it and it
	    /// doubles as the kind's index in sEnumValues.
	    /// </summary>
	    private readonly int _ordinal;
	
	    /// <summary>
	    /// Private so that no caller can create a kind outside this class; both values are stored
	    /// once and never change, which is what lets duplicate() return the same instance.
	    /// </summary>
	    private Notification(String name, int ordinal) {
	        _name = name;
	        _ordinal = ordinal;
	    }
	
	    /// <summary>
	    /// Ordinal 0 and the first entry tested by both lookups, so byOrdinal(0) and
	    /// byName("UNDEFINED") return after a single comparison.
	    /// </summary>
	    public static readonly Notification UNDEFINED = new Notification("UNDEFINED", 0);
	    /// <summary>
	    /// The ordinals that follow rise by one per constant with no gaps or repeats, and each
	    /// constant's ordinal equals its index in makeEnumValues; a new kind has to be added in
	    /// three places (here, in both lookup chains, and in makeEnumValues) or one of the lookups
	    /// will not find it.
	    /// </summary>
	    public static readonly Notification ALL = new Notification("ALL", 1);
	    public static readonly Notification NEW_BUILDING = new Notification("NEW_BUILDING", 2);
	    public static readonly Notification MOVE_BUILDING = new Notification("MOVE_BUILDING", 3);
	    public static readonly Notification DELETE_BUILDING = new Notification("DELETE_BUILDING", 4);
	    public static readonly Notification NEW_STREET = new Notification("NEW_STREET", 5);
	    public static readonly Notification DELTA_ACHIEVEMENT = new Notification("DELTA_ACHIEVEMENT", 6);
	    public static readonly Notification CONSUMPTION = new Notification("CONSUMPTION", 7);
	    public static readonly Notification DELTA_SHIP = new Notification("DELTA_SHIP", 8);
	    public static readonly Notification DELTA_ISLAND = new Notification("DELTA_ISLAND", 9);
	    public static readonly Notification DELTA_PENDING_ISLAND = new Notification("DELTA_PENDING_ISLAND", 10);
	    public static readonly Notification DELTA_TASK_START = new Notification("DELTA_TASK_START", 11);
	    public static readonly Notification DELTA_TASK_STOP = new Notification("DELTA_TASK_STOP", 12);
	    public static readonly Notification DELTA_SECTOR = new Notification("DELTA_SECTOR", 13);
	    public static readonly Notification UPDATE_GOODS_CONSUMPTION = new Notification("UPDATE_GOODS_CONSUMPTION", 14);
	    public static readonly Notification TOGGLE_PRODUCTION = new Notification("TOGGLE_PRODUCTION", 15);
	    public static readonly Notification TOGGLE_CONSUMPTION = new Notification("TOGGLE_CONSUMPTION", 16);
	    public static readonly Notification STORAGE_CAPACITY_CHANGED = new Notification("STORAGE_CAPACITY_CHANGED", 17);
	    public static readonly Notification DELTA_GOODS_LOADED = new Notification("DELTA_GOODS_LOADED", 18);
	    public static readonly Notification DELTA_GOODS_UNLOADED = new Notification("DELTA_GOODS_UNLOADED", 19);
	    public static readonly Notification DELTA_GOODS_SOLD = new Notification("DELTA_GOODS_SOLD", 20);
	    public static readonly Notification DELTA_GOODS_BOUGHT = new Notification("DELTA_GOODS_BOUGHT", 21);
	    public static readonly Notification DELTA_TRADE_INCOME = new Notification("DELTA_TRADE_INCOME", 22);
	    public static readonly Notification DELTA_TRADE_COSTS = new Notification("DELTA_TRADE_COSTS", 23);
	    public static readonly Notification DELTA_AVATAR_CHANGE = new Notification("DELTA_AVATAR_CHANGE", 24);
	    public static readonly Notification DELTA_AVATAR_UNLOCK = new Notification("DELTA_AVATAR_UNLOCK", 25);
	    public static readonly Notification DELTA_TRADE_CREATED = new Notification("DELTA_TRADE_CREATED", 26);
	    public static readonly Notification DELTA_TRADE_CANCELED = new Notification("DELTA_TRADE_CANCELED", 27);
	    public static readonly Notification DELTA_TRADE_ACCEPTED = new Notification("DELTA_TRADE_ACCEPTED", 28);
	    public static readonly Notification DELTA_GEMS = new Notification("DELTA_GEMS", 29);
	    /// <summary>
	    /// LEVEL_UP sits at ordinal 30, so it is the 31st test in byOrdinal and the 31st in byName.
	    /// </summary>
	    public static readonly Notification LEVEL_UP = new Notification("LEVEL_UP", 30);
	    public static readonly Notification DELTA_PIER = new Notification("DELTA_PIER", 31);
	    public static readonly Notification DELTA_ADD_ITEM = new Notification("DELTA_ADD_ITEM", 32);
	    public static readonly Notification DELTA_REMOVE_ITEM = new Notification("DELTA_REMOVE_ITEM", 33);
	    public static readonly Notification DELTA_BUY_ITEM = new Notification("DELTA_BUY_ITEM", 34);
	    public static readonly Notification NEW_FRIEND = new Notification("NEW_FRIEND", 35);
	    public static readonly Notification DELTA_APPLY_ITEM = new Notification("DELTA_APPLY_ITEM", 36);
	    public static readonly Notification DELTA_APPLY_ITEM_ON_SHIP = new Notification("DELTA_APPLY_ITEM_ON_SHIP", 37);
	    public static readonly Notification DELTA_APPLY_ITEM_ON_BUILDING = new Notification("DELTA_APPLY_ITEM_ON_BUILDING", 38);
	    public static readonly Notification DELTA_APPLY_ITEM_ON_NPC = new Notification("DELTA_APPLY_ITEM_ON_NPC", 39);
	    public static readonly Notification DELTA_APPLY_ITEM_ON_FRIEND = new Notification("DELTA_APPLY_ITEM_ON_FRIEND", 40);
	    public static readonly Notification DELTA_APPLY_ITEM_ON_FRIEND_OBJECT = new Notification("DELTA_APPLY_ITEM_ON_FRIEND_OBJECT", 41);
	    public static readonly Notification DELTA_UPGRADE_BUILDING = new Notification("DELTA_UPGRADE_BUILDING", 42);
	    public static readonly Notification DELTA_UPGRADE_INHABITANTS = new Notification("DELTA_UPGRADE_INHABITANTS", 43);
	    public static readonly Notification HAS_VISITED_NPC = new Notification("HAS_VISITED_NPC", 44);
	    public static readonly Notification DELTA_POOL_STARTED = new Notification("DELTA_POOL_STARTED", 45);
	    public static readonly Notification DELTA_POOL_STOPPED = new Notification("DELTA_POOL_STOPPED", 46);
	    public static readonly Notification DELTA_EXPLORATION_STEP = new Notification("DELTA_EXPLORATION_STEP", 47);
	    public static readonly Notification DELTA_GENERIC_CURRENCY = new Notification("DELTA_GENERIC_CURRENCY", 48);
	    public static readonly Notification DELTA_RUBY = new Notification("DELTA_RUBY", 49);
	    public static readonly Notification DELTA_EXPLORATION_SPOT_PROGRESS = new Notification("DELTA_EXPLORATION_SPOT_PROGRESS", 50);
	    public static readonly Notification DELTA_VISIT_ISLAND = new Notification("DELTA_VISIT_ISLAND", 51);
	    public static readonly Notification UPDATE_WAREHOUSE_CAPACITY = new Notification("UPDATE_WAREHOUSE_CAPACITY", 52);
	    public static readonly Notification DELTA_RUBIES_CONVERTED = new Notification("DELTA_RUBIES_CONVERTED", 53);
	    public static readonly Notification MONUMENT_PROGRESS = new Notification("MONUMENT_PROGRESS", 54);
	    public static readonly Notification MONUMENT_PHASE_HAS_GOOD = new Notification("MONUMENT_PHASE_HAS_GOOD", 55);
	    public static readonly Notification MONUMENT_PHASE_HAS_ITEM = new Notification("MONUMENT_PHASE_HAS_ITEM", 56);
	    public static readonly Notification GUILD_CHANGE = new Notification("GUILD_CHANGE", 57);
	    public static readonly Notification SENT_MONUMENT_HELP_REQUEST = new Notification("SENT_MONUMENT_HELP_REQUEST", 58);
	    public static readonly Notification MAIL_ACCEPTED = new Notification("MAIL_ACCEPTED", 59);
	    public static readonly Notification MAIL_DECLINED = new Notification("MAIL_DECLINED", 60);
	    public static readonly Notification MAIL_ACCEPTED_RECEIVER = new Notification("MAIL_ACCEPTED_RECEIVER", 61);
	    public static readonly Notification MAIL_ACCEPTED_SENDER = new Notification("MAIL_ACCEPTED_SENDER", 62);
	    public static readonly Notification MAIL_DECLINED_RECEIVER = new Notification("MAIL_DECLINED_RECEIVER", 63);
	    public static readonly Notification MAIL_DECLINED_SENDER = new Notification("MAIL_DECLINED_SENDER", 64);
	    public static readonly Notification DELTA_SHIPTASK_START = new Notification("DELTA_SHIPTASK_START", 65);
	    public static readonly Notification DELTA_SHIPTASK_STOP = new Notification("DELTA_SHIPTASK_STOP", 66);
	    public static readonly Notification TREE_LEAF_UNLOCKED = new Notification("TREE_LEAF_UNLOCKED", 67);
	    /// <summary>
	    /// Highest ordinal, 68; together with the 68 constants above this makes 69 values, the
	    /// capacity passed in makeEnumValues. A new constant would take ordinal 69 and need that
	    /// capacity raised.
	    /// </summary>
	    public static readonly Notification DELTA_RUBY_SPENT = new Notification("DELTA_RUBY_SPENT", 68);
	    
	    /// <summary>
	    /// C# runs static field initializers in the order they appear in the text, so this line
	    /// runs only after all 69 constants above have been built; if it were moved above them,
	    /// makeEnumValues would read fields that are still null and fill the vector with nulls.
	    /// </summary>
	    private static readonly Vector<Notification> sEnumValues = makeEnumValues();
	
	    /// <summary>
	    /// Finds the kind by testing the argument against each constant's ordinal in declaration
	    /// order and returning the first match, so the cost grows with the ordinal: 0 is found on
	    /// the first test, 68 on the 69th. Any integer outside 0 through 68, for example -1 or 69,
	    /// falls through every test and reaches the exception at the end.
	    /// </summary>
	    public static Notification byOrdinal(int ordinal) {
	        // Reads the ordinal property rather than the field, which returns the same value
	        // stored by the constructor.
	        if (ordinal == UNDEFINED.ordinal) {
	            return UNDEFINED;
	        }
	        if (ordinal == ALL.ordinal) {
	            return ALL;
	        }
	        if (ordinal == NEW_BUILDING.ordinal) {
	            return NEW_BUILDING;
	        }
	        if (ordinal == MOVE_BUILDING.ordinal) {
	            return MOVE_BUILDING;
	        }
	        if (ordinal == DELETE_BUILDING.ordinal) {
	            return DELETE_BUILDING;
	        }
	        if (ordinal == NEW_STREET.ordinal) {
	            return NEW_STREET;
	        }
	        if (ordinal == DELTA_ACHIEVEMENT.ordinal) {
	            return DELTA_ACHIEVEMENT;
	        }
	        if (ordinal == CONSUMPTION.ordinal) {
	            return CONSUMPTION;
	        }
	        if (ordinal == DELTA_SHIP.ordinal) {
	            return DELTA_SHIP;
	        }
	        if (ordinal == DELTA_ISLAND.ordinal) {
	            return DELTA_ISLAND;
	        }
	        if (ordinal == DELTA_PENDING_ISLAND.ordinal) {
	            return DELTA_PENDING_ISLAND;
	        }
	        if (ordinal == DELTA_TASK_START.ordinal) {
	            return DELTA_TASK_START;
	        }
	        if (ordinal == DELTA_TASK_STOP.ordinal) {
	            return DELTA_TASK_STOP;
	        }
	        if (ordinal == DELTA_SECTOR.ordinal) {
	            return DELTA_SECTOR;
	        }
	        if (ordinal == UPDATE_GOODS_CONSUMPTION.ordinal) {
	            return UPDATE_GOODS_CONSUMPTION;
	        }
	        if (ordinal == TOGGLE_PRODUCTION.ordinal) {
	            return TOGGLE_PRODUCTION;
	        }
	        if (ordinal == TOGGLE_CONSUMPTION.ordinal) {
	            return TOGGLE_CONSUMPTION;
	        }
	        if (ordinal == STORAGE_CAPACITY_CHANGED.ordinal) {
	            return STORAGE_CAPACITY_CHANGED;
	        }
	        if (ordinal == DELTA_GOODS_LOADED.ordinal) {
	            return DELTA_GOODS_LOADED;
	        }
	        if (ordinal == DELTA_GOODS_UNLOADED.ordinal) {
	            return DELTA_GOODS_UNLOADED;
	        }
	        if (ordinal == DELTA_GOODS_SOLD.ordinal) {
	            return DELTA_GOODS_SOLD;
	        }
	        if (ordinal == DELTA_GOODS_BOUGHT.ordinal) {
	            return DELTA_GOODS_BOUGHT;
	        }
	        if (ordinal == DELTA_TRADE_INCOME.ordinal) {
	            return DELTA_TRADE_INCOME;
	        }
	        if (ordinal == DELTA_TRADE_COSTS.ordinal) {
	            return DELTA_TRADE_COSTS;
	        }
	        if (ordinal == DELTA_AVATAR_CHANGE.ordinal) {
	            return DELTA_AVATAR_CHANGE;
	        }
	        if (ordinal == DELTA_AVATAR_UNLOCK.ordinal) {
	            return DELTA_AVATAR_UNLOCK;
	        }
	        if (ordinal == DELTA_TRADE_CREATED.ordinal) {
	            return DELTA_TRADE_CREATED;
	        }
	        if (ordinal == DELTA_TRADE_CANCELED.ordinal) {
	            return DELTA_TRADE_CANCELED;
	        }
	        if (ordinal == DELTA_TRADE_ACCEPTED.ordinal) {
	            return DELTA_TRADE_ACCEPTED;
	        }
	        if (ordinal == DELTA_GEMS.ordinal) {
	            return DELTA_GEMS;
	        }
	        // Worked case: byOrdinal(30) fails the 30 tests for ordinals 0 through 29, matches
	        // here and returns LEVEL_UP.
	        if (ordinal == LEVEL_UP.ordinal) {
	            return LEVEL_UP;
	        }
	        if (ordinal == DELTA_PIER.ordinal) {
	            return DELTA_PIER;
	        }
	        if (ordinal == DELTA_ADD_ITEM.ordinal) {
	            return DELTA_ADD_ITEM;
	        }
	        if (ordinal == DELTA_REMOVE_ITEM.ordinal) {
	            return DELTA_REMOVE_ITEM;
	        }
	        if (ordinal == DELTA_BUY_ITEM.ordinal) {
	            return DELTA_BUY_ITEM;
	        }
	        if (ordinal == NEW_FRIEND.ordinal) {
	            return NEW_FRIEND;
	        }
	        if (ordinal == DELTA_APPLY_ITEM.ordinal) {
	            return DELTA_APPLY_ITEM;
	        }
	        if (ordinal == DELTA_APPLY_ITEM_ON_SHIP.ordinal) {
	            return DELTA_APPLY_ITEM_ON_SHIP;
	        }
	        if (ordinal == DELTA_APPLY_ITEM_ON_BUILDING.ordinal) {
	            return DELTA_APPLY_ITEM_ON_BUILDING;
	        }
	        if (ordinal == DELTA_APPLY_ITEM_ON_NPC.ordinal) {
	            return DELTA_APPLY_ITEM_ON_NPC;
	        }
	        if (ordinal == DELTA_APPLY_ITEM_ON_FRIEND.ordinal) {
	            return DELTA_APPLY_ITEM_ON_FRIEND;
	        }
	        if (ordinal == DELTA_APPLY_ITEM_ON_FRIEND_OBJECT.ordinal) {
	            return DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
	        }
	        if (ordinal == DELTA_UPGRADE_BUILDING.ordinal) {
	            return DELTA_UPGRADE_BUILDING;
	        }
	        if (ordinal == DELTA_UPGRADE_INHABITANTS.ordinal) {
	            return DELTA_UPGRADE_INHABITANTS;
	        }
	        if (ordinal == HAS_VISITED_NPC.ordinal) {
	            return HAS_VISITED_NPC;
	        }
	        if (ordinal == DELTA_POOL_STARTED.ordinal) {
	            return DELTA_POOL_STARTED;
	        }
	        if (ordinal == DELTA_POOL_STOPPED.ordinal) {
	            return DELTA_POOL_STOPPED;
	        }
	        if (ordinal == DELTA_EXPLORATION_STEP.ordinal) {
	            return DELTA_EXPLORATION_STEP;
	        }
	        if (ordinal == DELTA_GENERIC_CURRENCY.ordinal) {
	            return DELTA_GENERIC_CURRENCY;
	        }
	        if (ordinal == DELTA_RUBY.ordinal) {
	            return DELTA_RUBY;
	        }
	        if (ordinal == DELTA_EXPLORATION_SPOT_PROGRESS.ordinal) {
	            return DELTA_EXPLORATION_SPOT_PROGRESS;
	        }
	        if (ordinal == DELTA_VISIT_ISLAND.ordinal) {
	            return DELTA_VISIT_ISLAND;
	        }
	        if (ordinal == UPDATE_WAREHOUSE_CAPACITY.ordinal) {
	            return UPDATE_WAREHOUSE_CAPACITY;
	        }
	        if (ordinal == DELTA_RUBIES_CONVERTED.ordinal) {
	            return DELTA_RUBIES_CONVERTED;
	        }
	        if (ordinal == MONUMENT_PROGRESS.ordinal) {
	            return MONUMENT_PROGRESS;
	        }
	        if (ordinal == MONUMENT_PHASE_HAS_GOOD.ordinal) {
	            return MONUMENT_PHASE_HAS_GOOD;
	        }
	        if (ordinal == MONUMENT_PHASE_HAS_ITEM.ordinal) {
	            return MONUMENT_PHASE_HAS_ITEM;
	        }
	        if (ordinal == GUILD_CHANGE.ordinal) {
	            return GUILD_CHANGE;
	        }
	        if (ordinal == SENT_MONUMENT_HELP_REQUEST.ordinal) {
	            return SENT_MONUMENT_HELP_REQUEST;
	        }
	        // The six mail kinds occupy ordinals 59 through 64 in an unbroken run, so each one is
	        // found by its own test here in that order.
	        if (ordinal == MAIL_ACCEPTED.ordinal) {
	            return MAIL_ACCEPTED;
	        }
	        if (ordinal == MAIL_DECLINED.ordinal) {
	            return MAIL_DECLINED;
	        }
	        if (ordinal == MAIL_ACCEPTED_RECEIVER.ordinal) {
	            return MAIL_ACCEPTED_RECEIVER;
	        }
	        if (ordinal == MAIL_ACCEPTED_SENDER.ordinal) {
	            return MAIL_ACCEPTED_SENDER;
	        }
	        if (ordinal == MAIL_DECLINED_RECEIVER.ordinal) {
	            return MAIL_DECLINED_RECEIVER;
	        }
	        if (ordinal == MAIL_DECLINED_SENDER.ordinal) {
	            return MAIL_DECLINED_SENDER;
	        }
	        if (ordinal == DELTA_SHIPTASK_START.ordinal) {
	            return DELTA_SHIPTASK_START;
	        }
	        if (ordinal == DELTA_SHIPTASK_STOP.ordinal) {
	            return DELTA_SHIPTASK_STOP;
	        }
	        if (ordinal == TREE_LEAF_UNLOCKED.ordinal) {
	            return TREE_LEAF_UNLOCKED;
	        }
	        // Last test in the chain; a value matched here must be 68.
	        if (ordinal == DELTA_RUBY_SPENT.ordinal) {
	            return DELTA_RUBY_SPENT;
	        }
	        // Reached only when no constant carries the requested ordinal; the message includes
	        // the number that failed, so byOrdinal(99) reports 99.
	        throw new ArgumentException("No Notification value found for ordinal " + ordinal);
	    }
	
	    /// <summary>
	    /// Finds the kind whose name equals the argument, testing constants in declaration order
	    /// and returning the first match. String.Equals with a string argument compares ordinally
	    /// and is case-sensitive, so "LEVEL_UP" finds LEVEL_UP while "level_up" or " LEVEL_UP"
	    /// falls through to the exception.
	    /// </summary>
	    public static Notification byName(String name) {
	        // The argument is the object whose Equals is called, so a null name throws
	        // NullReferenceException here on the first test, before any match or the
	        // ArgumentException below can happen.
	        if (name.Equals(UNDEFINED.name)) {
	            return UNDEFINED;
	        }
	        if (name.Equals(ALL.name)) {
	            return ALL;
	        }
	        if (name.Equals(NEW_BUILDING.name)) {
	            return NEW_BUILDING;
	        }
	        if (name.Equals(MOVE_BUILDING.name)) {
	            return MOVE_BUILDING;
	        }
	        if (name.Equals(DELETE_BUILDING.name)) {
	            return DELETE_BUILDING;
	        }
	        if (name.Equals(NEW_STREET.name)) {
	            return NEW_STREET;
	        }
	        if (name.Equals(DELTA_ACHIEVEMENT.name)) {
	            return DELTA_ACHIEVEMENT;
	        }
	        if (name.Equals(CONSUMPTION.name)) {
	            return CONSUMPTION;
	        }
	        if (name.Equals(DELTA_SHIP.name)) {
	            return DELTA_SHIP;
	        }
	        if (name.Equals(DELTA_ISLAND.name)) {
	            return DELTA_ISLAND;
	        }
	        if (name.Equals(DELTA_PENDING_ISLAND.name)) {
	            return DELTA_PENDING_ISLAND;
	        }
	        if (name.Equals(DELTA_TASK_START.name)) {
	            return DELTA_TASK_START;
	        }
	        if (name.Equals(DELTA_TASK_STOP.name)) {
	            return DELTA_TASK_STOP;
	        }
	        if (name.Equals(DELTA_SECTOR.name)) {
	            return DELTA_SECTOR;
	        }
	        if (name.Equals(UPDATE_GOODS_CONSUMPTION.name)) {
	            return UPDATE_GOODS_CONSUMPTION;
	        }
	        if (name.Equals(TOGGLE_PRODUCTION.name)) {
	            return TOGGLE_PRODUCTION;
	        }
	        if (name.Equals(TOGGLE_CONSUMPTION.name)) {
	            return TOGGLE_CONSUMPTION;
	        }
	        if (name.Equals(STORAGE_CAPACITY_CHANGED.name)) {
	            return STORAGE_CAPACITY_CHANGED;
	        }
	        if (name.Equals(DELTA_GOODS_LOADED.name)) {
	            return DELTA_GOODS_LOADED;
	        }
	        if (name.Equals(DELTA_GOODS_UNLOADED.name)) {
	            return DELTA_GOODS_UNLOADED;
	        }
	        if (name.Equals(DELTA_GOODS_SOLD.name)) {
	            return DELTA_GOODS_SOLD;
	        }
	        if (name.Equals(DELTA_GOODS_BOUGHT.name)) {
	            return DELTA_GOODS_BOUGHT;
	        }
	        if (name.Equals(DELTA_TRADE_INCOME.name)) {
	            return DELTA_TRADE_INCOME;
	        }
	        if (name.Equals(DELTA_TRADE_COSTS.name)) {
	            return DELTA_TRADE_COSTS;
	        }
	        if (name.Equals(DELTA_AVATAR_CHANGE.name)) {
	            return DELTA_AVATAR_CHANGE;
	        }
	        if (name.Equals(DELTA_AVATAR_UNLOCK.name)) {
	            return DELTA_AVATAR_UNLOCK;
	        }
	        if (name.Equals(DELTA_TRADE_CREATED.name)) {
	            return DELTA_TRADE_CREATED;
	        }
	        if (name.Equals(DELTA_TRADE_CANCELED.name)) {
	            return DELTA_TRADE_CANCELED;
	        }
	        if (name.Equals(DELTA_TRADE_ACCEPTED.name)) {
	            return DELTA_TRADE_ACCEPTED;
	        }
	        if (name.Equals(DELTA_GEMS.name)) {
	            return DELTA_GEMS;
	        }
	        if (name.Equals(LEVEL_UP.name)) {
	            return LEVEL_UP;
	        }
	        if (name.Equals(DELTA_PIER.name)) {
	            return DELTA_PIER;
	        }
	        // Worked case: byName("DELTA_ADD_ITEM") fails 32 tests for the constants with ordinals
	        // 0 through 31 and matches here on the 33rd, returning the instance whose ordinal is
	        // 32.
	        if (name.Equals(DELTA_ADD_ITEM.name)) {
	            return DELTA_ADD_ITEM;
	        }
	        if (name.Equals(DELTA_REMOVE_ITEM.name)) {
	            return DELTA_REMOVE_ITEM;
	        }
	        if (name.Equals(DELTA_BUY_ITEM.name)) {
	            return DELTA_BUY_ITEM;
	        }
	        if (name.Equals(NEW_FRIEND.name)) {
	            return NEW_FRIEND;
	        }
	        if (name.Equals(DELTA_APPLY_ITEM.name)) {
	            return DELTA_APPLY_ITEM;
	        }
	        if (name.Equals(DELTA_APPLY_ITEM_ON_SHIP.name)) {
	            return DELTA_APPLY_ITEM_ON_SHIP;
	        }
	        if (name.Equals(DELTA_APPLY_ITEM_ON_BUILDING.name)) {
	            return DELTA_APPLY_ITEM_ON_BUILDING;
	        }
	        if (name.Equals(DELTA_APPLY_ITEM_ON_NPC.name)) {
	            return DELTA_APPLY_ITEM_ON_NPC;
	        }
	        if (name.Equals(DELTA_APPLY_ITEM_ON_FRIEND.name)) {
	            return DELTA_APPLY_ITEM_ON_FRIEND;
	        }
	        if (name.Equals(DELTA_APPLY_ITEM_ON_FRIEND_OBJECT.name)) {
	            return DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
	        }
	        if (name.Equals(DELTA_UPGRADE_BUILDING.name)) {
	            return DELTA_UPGRADE_BUILDING;
	        }
	        if (name.Equals(DELTA_UPGRADE_INHABITANTS.name)) {
	            return DELTA_UPGRADE_INHABITANTS;
	        }
	        if (name.Equals(HAS_VISITED_NPC.name)) {
	            return HAS_VISITED_NPC;
	        }
	        if (name.Equals(DELTA_POOL_STARTED.name)) {
	            return DELTA_POOL_STARTED;
	        }
	        if (name.Equals(DELTA_POOL_STOPPED.name)) {
	            return DELTA_POOL_STOPPED;
	        }
	        if (name.Equals(DELTA_EXPLORATION_STEP.name)) {
	            return DELTA_EXPLORATION_STEP;
	        }
	        if (name.Equals(DELTA_GENERIC_CURRENCY.name)) {
	            return DELTA_GENERIC_CURRENCY;
	        }
	        if (name.Equals(DELTA_RUBY.name)) {
	            return DELTA_RUBY;
	        }
	        if (name.Equals(DELTA_EXPLORATION_SPOT_PROGRESS.name)) {
	            return DELTA_EXPLORATION_SPOT_PROGRESS;
	        }
	        if (name.Equals(DELTA_VISIT_ISLAND.name)) {
	            return DELTA_VISIT_ISLAND;
	        }
	        if (name.Equals(UPDATE_WAREHOUSE_CAPACITY.name)) {
	            return UPDATE_WAREHOUSE_CAPACITY;
	        }
	        if (name.Equals(DELTA_RUBIES_CONVERTED.name)) {
	            return DELTA_RUBIES_CONVERTED;
	        }
	        if (name.Equals(MONUMENT_PROGRESS.name)) {
	            return MONUMENT_PROGRESS;
	        }
	        if (name.Equals(MONUMENT_PHASE_HAS_GOOD.name)) {
	            return MONUMENT_PHASE_HAS_GOOD;
	        }
	        if (name.Equals(MONUMENT_PHASE_HAS_ITEM.name)) {
	            return MONUMENT_PHASE_HAS_ITEM;
	        }
	        if (name.Equals(GUILD_CHANGE.name)) {
	            return GUILD_CHANGE;
	        }
	        if (name.Equals(SENT_MONUMENT_HELP_REQUEST.name)) {
	            return SENT_MONUMENT_HELP_REQUEST;
	        }
	        if (name.Equals(MAIL_ACCEPTED.name)) {
	            return MAIL_ACCEPTED;
	        }
	        if (name.Equals(MAIL_DECLINED.name)) {
	            return MAIL_DECLINED;
	        }
	        if (name.Equals(MAIL_ACCEPTED_RECEIVER.name)) {
	            return MAIL_ACCEPTED_RECEIVER;
	        }
	        if (name.Equals(MAIL_ACCEPTED_SENDER.name)) {
	            return MAIL_ACCEPTED_SENDER;
	        }
	        if (name.Equals(MAIL_DECLINED_RECEIVER.name)) {
	            return MAIL_DECLINED_RECEIVER;
	        }
	        if (name.Equals(MAIL_DECLINED_SENDER.name)) {
	            return MAIL_DECLINED_SENDER;
	        }
	        if (name.Equals(DELTA_SHIPTASK_START.name)) {
	            return DELTA_SHIPTASK_START;
	        }
	        if (name.Equals(DELTA_SHIPTASK_STOP.name)) {
	            return DELTA_SHIPTASK_STOP;
	        }
	        // The names of the last two kinds in the chain are the only ones tested after the
	        // ship-task pair; an unknown string runs through all 69 comparisons before failing.
	        if (name.Equals(TREE_LEAF_UNLOCKED.name)) {
	            return TREE_LEAF_UNLOCKED;
	        }
	        if (name.Equals(DELTA_RUBY_SPENT.name)) {
	            return DELTA_RUBY_SPENT;
	        }
	        // Reached only when no constant's name matches; the message repeats the string that
	        // was passed in, so an empty string gives a message that ends right after the word
	        // name.
	        throw new ArgumentException("No Notification value found for name " + name);
	    }
	
	    /// <summary>
	    /// Builds the vector that values() returns, called once from the initializer of
	    /// sEnumValues. Each index from 0 to 68 receives the constant whose ordinal equals that
	    /// index, which makes values()[k].ordinal equal k for every k in that range.
	    /// </summary>
	    private static Vector<Notification> makeEnumValues() {
	        // The 69 passed here matches the number of constants, indexes 0 through 68, all of
	        // which are assigned below.
	        Vector<Notification> values = new Vector<Notification>(69);
	        // Index and ordinal must stay in step: putting a constant at an index other than its
	        // ordinal would make values() disagree with byOrdinal for that kind.
	        values[0] = UNDEFINED;
	        values[1] = ALL;
	        values[2] = NEW_BUILDING;
	        values[3] = MOVE_BUILDING;
	        values[4] = DELETE_BUILDING;
	        values[5] = NEW_STREET;
	        values[6] = DELTA_ACHIEVEMENT;
	        values[7] = CONSUMPTION;
	        values[8] = DELTA_SHIP;
	        values[9] = DELTA_ISLAND;
	        values[10] = DELTA_PENDING_ISLAND;
	        values[11] = DELTA_TASK_START;
	        values[12] = DELTA_TASK_STOP;
	        values[13] = DELTA_SECTOR;
	        values[14] = UPDATE_GOODS_CONSUMPTION;
	        values[15] = TOGGLE_PRODUCTION;
	        values[16] = TOGGLE_CONSUMPTION;
	        values[17] = STORAGE_CAPACITY_CHANGED;
	        values[18] = DELTA_GOODS_LOADED;
	        values[19] = DELTA_GOODS_UNLOADED;
	        values[20] = DELTA_GOODS_SOLD;
	        values[21] = DELTA_GOODS_BOUGHT;
	        values[22] = DELTA_TRADE_INCOME;
	        values[23] = DELTA_TRADE_COSTS;
	        values[24] = DELTA_AVATAR_CHANGE;
	        values[25] = DELTA_AVATAR_UNLOCK;
	        values[26] = DELTA_TRADE_CREATED;
	        values[27] = DELTA_TRADE_CANCELED;
	        values[28] = DELTA_TRADE_ACCEPTED;
	        values[29] = DELTA_GEMS;
	        values[30] = LEVEL_UP;
	        values[31] = DELTA_PIER;
	        values[32] = DELTA_ADD_ITEM;
	        values[33] = DELTA_REMOVE_ITEM;
	        values[34] = DELTA_BUY_ITEM;
	        values[35] = NEW_FRIEND;
	        values[36] = DELTA_APPLY_ITEM;
	        values[37] = DELTA_APPLY_ITEM_ON_SHIP;
	        values[38] = DELTA_APPLY_ITEM_ON_BUILDING;
	        values[39] = DELTA_APPLY_ITEM_ON_NPC;
	        values[40] = DELTA_APPLY_ITEM_ON_FRIEND;
	        values[41] = DELTA_APPLY_ITEM_ON_FRIEND_OBJECT;
	        values[42] = DELTA_UPGRADE_BUILDING;
	        values[43] = DELTA_UPGRADE_INHABITANTS;
	        values[44] = HAS_VISITED_NPC;
	        values[45] = DELTA_POOL_STARTED;
	        values[46] = DELTA_POOL_STOPPED;
	        values[47] = DELTA_EXPLORATION_STEP;
	        values[48] = DELTA_GENERIC_CURRENCY;
	        values[49] = DELTA_RUBY;
	        values[50] = DELTA_EXPLORATION_SPOT_PROGRESS;
	        values[51] = DELTA_VISIT_ISLAND;
	        values[52] = UPDATE_WAREHOUSE_CAPACITY;
	        values[53] = DELTA_RUBIES_CONVERTED;
	        values[54] = MONUMENT_PROGRESS;
	        values[55] = MONUMENT_PHASE_HAS_GOOD;
	        values[56] = MONUMENT_PHASE_HAS_ITEM;
	        values[57] = GUILD_CHANGE;
	        values[58] = SENT_MONUMENT_HELP_REQUEST;
	        values[59] = MAIL_ACCEPTED;
	        values[60] = MAIL_DECLINED;
	        values[61] = MAIL_ACCEPTED_RECEIVER;
	        values[62] = MAIL_ACCEPTED_SENDER;
	        values[63] = MAIL_DECLINED_RECEIVER;
	        values[64] = MAIL_DECLINED_SENDER;
	        values[65] = DELTA_SHIPTASK_START;
	        values[66] = DELTA_SHIPTASK_STOP;
	        values[67] = TREE_LEAF_UNLOCKED;
	        // Final slot, index 68, holding the constant with the highest ordinal.
	        values[68] = DELTA_RUBY_SPENT;
	    	// Hands back the filled vector, which sEnumValues then keeps for the rest of the
	    	// program.
	    	return values;
	    }
	
	    /// <summary>
	    /// Returns the same shared vector on every call rather than building a new one, so an
	    /// element a caller writes into it is seen by every other caller of values().
	    /// </summary>
	    public static Vector<Notification> values() {
	        return sEnumValues;
	    }
	
	    /// <summary>
	    /// Overrides toString from the flash.Object base class to give the kind's name, so
	    /// LEVEL_UP.toString() yields "LEVEL_UP", a string that byName turns back into the same
	    /// instance.
	    /// </summary>
	    public override string toString() { 
	        return name;
	    }

		/// <summary>
		/// Read-only view of _name; byName compares each constant's value of this property against
		/// its argument.
		/// </summary>
		public string name {
		    get { return _name; }
		}
		
		/// <summary>
		/// Read-only view of _ordinal; byOrdinal compares each constant's value of this property
		/// against its argument, and the value also equals the kind's index in values().
		/// </summary>
		public int ordinal {
		    get { return _ordinal; }
		}

		/// <summary>
		/// Part of VODynamicType; it returns typeof(Notification) whichever of the 69 instances it
		/// is called on.
		/// </summary>
		public Type serializationType()
		{
			return typeof(Notification); 
		}
	
		/// <summary>
		/// Returns the receiver instead of a new object; since name and ordinal are readonly and
		/// set only in the private constructor, the original and its "duplicate" are the same
		/// unchangeable instance, and reference identity between kinds is kept.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
	
		/// <summary>
		/// Always false, consistent with duplicate() never producing a separate copy.
		/// </summary>
		public bool isDuplicated()
		{
			return false;
		}
	
		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}
	
		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}
	
	};
}
