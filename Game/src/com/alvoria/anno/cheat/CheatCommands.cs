/*
 * Defines forty named command constants as a closed, enum-like class whose private constructor
 * lets only its own static fields create instances. Each constant carries a name, a dense ordinal
 * and a category id, and three static lookups turn each key back into a constant by checking the
 * constants one by one in declaration order, throwing ArgumentException when none matches. Static
 * initialization builds every constant first and then the values vector from them, so the vector
 * is complete only once all constant fields have run. Duplication returns the instance itself, and
 * the externalizable methods read and write nothing, so a constant's identity never passes through
 * this class's own stream methods.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;
using System;

namespace com.alvoria.anno.cheat
{
	/// <summary>
	/// A fixed set of shared singleton command constants. Identity comparison works because no
	/// other instances can be created outside this class.
	/// </summary>
	public class CheatCommands : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Exact text that byName matches against and toString returns. The lookup is
		/// case-sensitive, so it is spelled exactly as passed in the constructor call below.
		/// </summary>
		private readonly string _name;
		/// <summary>
		/// Dense index that byOrdinal compares against. It equals the constant's slot in
		/// sEnumValues only because makeEnumValues writes each constant at a literal index chosen
		/// to match; that method never reads this field.
		/// </summary>
		private readonly int _ordinal;
		/// <summary>
		/// Category id. It is not unique: several commands share 0, 1, 3, 5, 6 and 7.
		/// </summary>
		private readonly int __cheatTypePersistId;

		/// <summary>
		/// Private, so the forty static fields below are the only instances there are. All three
		/// fields are readonly, so a constant's name, ordinal and category are fixed for the life
		/// of the process.
		/// </summary>
		private CheatCommands(string name, int ordinal, int cheatTypePersistId)
		{
			this._name = name;
			this._ordinal = ordinal;
			// Stored as given, with no range or uniqueness check. The ids passed below cover
			// exactly 0 through 7, and that is the only range byCheatTypePersistId can resolve.
			__cheatTypePersistId = cheatTypePersistId;
		}

		/// <summary>
		/// Ordinals run 0..39 with no gaps, matching the slot each constant takes in
		/// makeEnumValues. Adding a constant means updating byOrdinal, byName,
		/// byCheatTypePersistId, makeEnumValues and its vector size together.
		/// </summary>
		public static readonly CheatCommands NOTHING_TO_DO = new CheatCommands("NOTHING_TO_DO", 0, 0);
		/// <summary>
		/// ADD_GOODS, FORCE_GOODS, GIVE_COINS, ADD_SINGLE_GOOD and GIVE_EXP all use category 1.
		/// Because ADD_GOODS is declared and checked first among them, byCheatTypePersistId(1)
		/// always resolves to it.
		/// </summary>
		public static readonly CheatCommands ADD_GOODS = new CheatCommands("ADD_GOODS", 1, 1);
		public static readonly CheatCommands FORCE_GOODS = new CheatCommands("FORCE_GOODS", 2, 1);
		public static readonly CheatCommands GIVE_COINS = new CheatCommands("GIVE_COINS", 3, 1);
		public static readonly CheatCommands ADD_SINGLE_GOOD = new CheatCommands("ADD_SINGLE_GOOD", 4, 1);
		/// <summary>
		/// CREATE_SHIP is the only constant with category 4, so byCheatTypePersistId(4) returns it
		/// after every earlier check fails.
		/// </summary>
		public static readonly CheatCommands CREATE_SHIP = new CheatCommands("CREATE_SHIP", 5, 4);
		public static readonly CheatCommands ENABLE_CHEATS = new CheatCommands("ENABLE_CHEATS", 6, 5);
		/// <summary>
		/// DISABLE_CHEATS shares category 0 with NOTHING_TO_DO, ANNOUNCE_MESSAGE and
		/// SCORING_CREATE_DUMMY_DATA, while ENABLE_CHEATS is in category 5. The two toggles
		/// therefore do not share a category.
		/// </summary>
		public static readonly CheatCommands DISABLE_CHEATS = new CheatCommands("DISABLE_CHEATS", 7, 0);
		public static readonly CheatCommands SOLVE_TRIGGER = new CheatCommands("SOLVE_TRIGGER", 8, 3);
		public static readonly CheatCommands SOLVE_QUEST = new CheatCommands("SOLVE_QUEST", 9, 3);
		public static readonly CheatCommands LOSE_QUEST = new CheatCommands("LOSE_QUEST", 10, 3);
		public static readonly CheatCommands START_POOL = new CheatCommands("START_POOL", 11, 3);
		public static readonly CheatCommands START_QUEST = new CheatCommands("START_QUEST", 12, 3);
		public static readonly CheatCommands STOP_POOL = new CheatCommands("STOP_POOL", 13, 3);
		/// <summary>
		/// GIVE_RUBIES is alone in category 2, so a lookup by 2 finds it unambiguously.
		/// </summary>
		public static readonly CheatCommands GIVE_RUBIES = new CheatCommands("GIVE_RUBIES", 14, 2);
		public static readonly CheatCommands GIVE_GENERIC_CURRENCY = new CheatCommands("GIVE_GENERIC_CURRENCY", 15, 6);
		public static readonly CheatCommands CREATE_ISLAND = new CheatCommands("CREATE_ISLAND", 16, 5);
		public static readonly CheatCommands INTERSERVER_ADD_VO = new CheatCommands("INTERSERVER_ADD_VO", 17, 6);
		public static readonly CheatCommands INTERSERVER_DELETE_VOS = new CheatCommands("INTERSERVER_DELETE_VOS", 18, 6);
		public static readonly CheatCommands INTERSERVER_LOCK_VO = new CheatCommands("INTERSERVER_LOCK_VO", 19, 6);
		public static readonly CheatCommands INTERSERVER_UNLOCK_VO = new CheatCommands("INTERSERVER_UNLOCK_VO", 20, 6);
		public static readonly CheatCommands ADVANCE_INTERMEDIATE_LEVEL = new CheatCommands("ADVANCE_INTERMEDIATE_LEVEL", 21, 3);
		public static readonly CheatCommands ADVANCE_LEVEL = new CheatCommands("ADVANCE_LEVEL", 22, 3);
		public static readonly CheatCommands SPOOL_TO_GAMETIME = new CheatCommands("SPOOL_TO_GAMETIME", 23, 5);
		public static readonly CheatCommands USE_LAYOUT = new CheatCommands("USE_LAYOUT", 24, 5);
		public static readonly CheatCommands CLONE_LAYOUT = new CheatCommands("CLONE_LAYOUT", 25, 5);
		public static readonly CheatCommands NUKE_ISLAND = new CheatCommands("NUKE_ISLAND", 26, 5);
		public static readonly CheatCommands UPGRADE_ALL = new CheatCommands("UPGRADE_ALL", 27, 5);
		public static readonly CheatCommands START_ADVENTURE = new CheatCommands("START_ADVENTURE", 28, 5);
		public static readonly CheatCommands STOP_ADVENTURE = new CheatCommands("STOP_ADVENTURE", 29, 5);
		public static readonly CheatCommands CREATE_ITEM_FROM_XML = new CheatCommands("CREATE_ITEM_FROM_XML", 30, 5);
		public static readonly CheatCommands GIVE_EXP = new CheatCommands("GIVE_EXP", 31, 1);
		public static readonly CheatCommands SOLVE_ACHIEVEMENT = new CheatCommands("SOLVE_ACHIEVEMENT", 32, 3);
		public static readonly CheatCommands SOLVE_ACHIEVEMENT_TRIGGER = new CheatCommands("SOLVE_ACHIEVEMENT_TRIGGER", 33, 3);
		public static readonly CheatCommands CHANGE_ISLAND = new CheatCommands("CHANGE_ISLAND", 34, 5);
		/// <summary>
		/// The three login-reward constants make up category 7 and no other constant uses it. A
		/// lookup by 7 yields the day-number one, since it is declared first.
		/// </summary>
		public static readonly CheatCommands LOGINREWARD_SET_DAYNUMBER = new CheatCommands("LOGINREWARD_SET_DAYNUMBER", 35, 7);
		public static readonly CheatCommands LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN = new CheatCommands("LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN", 36, 7);
		public static readonly CheatCommands LOGINREWARD_RESET = new CheatCommands("LOGINREWARD_RESET", 37, 7);
		public static readonly CheatCommands ANNOUNCE_MESSAGE = new CheatCommands("ANNOUNCE_MESSAGE", 38, 0);
		public static readonly CheatCommands SCORING_CREATE_DUMMY_DATA = new CheatCommands("SCORING_CREATE_DUMMY_DATA", 39, 0);

		/// <summary>
		/// Must stay declared after every constant: static field initializers run in textual order,
		/// so moving this line up would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<CheatCommands> sEnumValues = makeEnumValues();

		/// <summary>
		/// Unknown ordinals, including negative ones and anything above 39, throw ArgumentException
		/// rather than returning null.
		/// </summary>
		public static CheatCommands byOrdinal(int ordinal)
		{
			// Linear scan in declaration order. An ordinal of 39 makes forty comparisons before
			// matching SCORING_CREATE_DUMMY_DATA, while 0 matches on the first one. Because
			// ordinals equal vector slots, values()[n] holds the same constant for any n from 0 to
			// 39.
			if (ordinal == NOTHING_TO_DO.ordinal)
			{
				return NOTHING_TO_DO;
			}
			if (ordinal == ADD_GOODS.ordinal)
			{
				return ADD_GOODS;
			}
			if (ordinal == FORCE_GOODS.ordinal)
			{
				return FORCE_GOODS;
			}
			if (ordinal == GIVE_COINS.ordinal)
			{
				return GIVE_COINS;
			}
			if (ordinal == ADD_SINGLE_GOOD.ordinal)
			{
				return ADD_SINGLE_GOOD;
			}
			if (ordinal == CREATE_SHIP.ordinal)
			{
				return CREATE_SHIP;
			}
			if (ordinal == ENABLE_CHEATS.ordinal)
			{
				return ENABLE_CHEATS;
			}
			if (ordinal == DISABLE_CHEATS.ordinal)
			{
				return DISABLE_CHEATS;
			}
			if (ordinal == SOLVE_TRIGGER.ordinal)
			{
				return SOLVE_TRIGGER;
			}
			if (ordinal == SOLVE_QUEST.ordinal)
			{
				return SOLVE_QUEST;
			}
			if (ordinal == LOSE_QUEST.ordinal)
			{
				return LOSE_QUEST;
			}
			if (ordinal == START_POOL.ordinal)
			{
				return START_POOL;
			}
			if (ordinal == START_QUEST.ordinal)
			{
				return START_QUEST;
			}
			if (ordinal == STOP_POOL.ordinal)
			{
				return STOP_POOL;
			}
			if (ordinal == GIVE_RUBIES.ordinal)
			{
				return GIVE_RUBIES;
			}
			if (ordinal == GIVE_GENERIC_CURRENCY.ordinal)
			{
				return GIVE_GENERIC_CURRENCY;
			}
			if (ordinal == CREATE_ISLAND.ordinal)
			{
				return CREATE_ISLAND;
			}
			if (ordinal == INTERSERVER_ADD_VO.ordinal)
			{
				return INTERSERVER_ADD_VO;
			}
			if (ordinal == INTERSERVER_DELETE_VOS.ordinal)
			{
				return INTERSERVER_DELETE_VOS;
			}
			if (ordinal == INTERSERVER_LOCK_VO.ordinal)
			{
				return INTERSERVER_LOCK_VO;
			}
			if (ordinal == INTERSERVER_UNLOCK_VO.ordinal)
			{
				return INTERSERVER_UNLOCK_VO;
			}
			if (ordinal == ADVANCE_INTERMEDIATE_LEVEL.ordinal)
			{
				return ADVANCE_INTERMEDIATE_LEVEL;
			}
			if (ordinal == ADVANCE_LEVEL.ordinal)
			{
				return ADVANCE_LEVEL;
			}
			if (ordinal == SPOOL_TO_GAMETIME.ordinal)
			{
				return SPOOL_TO_GAMETIME;
			}
			if (ordinal == USE_LAYOUT.ordinal)
			{
				return USE_LAYOUT;
			}
			if (ordinal == CLONE_LAYOUT.ordinal)
			{
				return CLONE_LAYOUT;
			}
			if (ordinal == NUKE_ISLAND.ordinal)
			{
				return NUKE_ISLAND;
			}
			if (ordinal == UPGRADE_ALL.ordinal)
			{
				return UPGRADE_ALL;
			}
			if (ordinal == START_ADVENTURE.ordinal)
			{
				return START_ADVENTURE;
			}
			if (ordinal == STOP_ADVENTURE.ordinal)
			{
				return STOP_ADVENTURE;
			}
			if (ordinal == CREATE_ITEM_FROM_XML.ordinal)
			{
				return CREATE_ITEM_FROM_XML;
			}
			if (ordinal == GIVE_EXP.ordinal)
			{
				return GIVE_EXP;
			}
			if (ordinal == SOLVE_ACHIEVEMENT.ordinal)
			{
				return SOLVE_ACHIEVEMENT;
			}
			if (ordinal == SOLVE_ACHIEVEMENT_TRIGGER.ordinal)
			{
				return SOLVE_ACHIEVEMENT_TRIGGER;
			}
			if (ordinal == CHANGE_ISLAND.ordinal)
			{
				return CHANGE_ISLAND;
			}
			if (ordinal == LOGINREWARD_SET_DAYNUMBER.ordinal)
			{
				return LOGINREWARD_SET_DAYNUMBER;
			}
			if (ordinal == LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN.ordinal)
			{
				return LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN;
			}
			if (ordinal == LOGINREWARD_RESET.ordinal)
			{
				return LOGINREWARD_RESET;
			}
			if (ordinal == ANNOUNCE_MESSAGE.ordinal)
			{
				return ANNOUNCE_MESSAGE;
			}
			if (ordinal == SCORING_CREATE_DUMMY_DATA.ordinal)
			{
				return SCORING_CREATE_DUMMY_DATA;
			}

			// Reached for any int outside 0..39, for example -1 or 40. The message includes the
			// rejected number, so the bad input shows up in the exception text.
			throw new System.ArgumentException("No CheatCommands value found for ordinal " + ordinal);
		}

		/// <summary>
		/// A null name throws NullReferenceException on the first Equals. The match is exact and
		/// case-sensitive, for example "give_coins" is not found.
		/// </summary>
		public static CheatCommands byName(string name)
		{
			// String.Equals(string) compares ordinally, without culture rules or trimming.
			// "GIVE_COINS " with a trailing space, or an empty string, also falls through every
			// check to the final throw.
			if (name.Equals(CheatCommands.NOTHING_TO_DO.name))
			{
				return NOTHING_TO_DO;
			}
			if (name.Equals(CheatCommands.ADD_GOODS.name))
			{
				return ADD_GOODS;
			}
			if (name.Equals(CheatCommands.FORCE_GOODS.name))
			{
				return FORCE_GOODS;
			}
			if (name.Equals(CheatCommands.GIVE_COINS.name))
			{
				return GIVE_COINS;
			}
			if (name.Equals(CheatCommands.ADD_SINGLE_GOOD.name))
			{
				return ADD_SINGLE_GOOD;
			}
			if (name.Equals(CheatCommands.CREATE_SHIP.name))
			{
				return CREATE_SHIP;
			}
			if (name.Equals(CheatCommands.ENABLE_CHEATS.name))
			{
				return ENABLE_CHEATS;
			}
			if (name.Equals(CheatCommands.DISABLE_CHEATS.name))
			{
				return DISABLE_CHEATS;
			}
			if (name.Equals(CheatCommands.SOLVE_TRIGGER.name))
			{
				return SOLVE_TRIGGER;
			}
			if (name.Equals(CheatCommands.SOLVE_QUEST.name))
			{
				return SOLVE_QUEST;
			}
			if (name.Equals(CheatCommands.LOSE_QUEST.name))
			{
				return LOSE_QUEST;
			}
			if (name.Equals(CheatCommands.START_POOL.name))
			{
				return START_POOL;
			}
			if (name.Equals(CheatCommands.START_QUEST.name))
			{
				return START_QUEST;
			}
			if (name.Equals(CheatCommands.STOP_POOL.name))
			{
				return STOP_POOL;
			}
			if (name.Equals(CheatCommands.GIVE_RUBIES.name))
			{
				return GIVE_RUBIES;
			}
			if (name.Equals(CheatCommands.GIVE_GENERIC_CURRENCY.name))
			{
				return GIVE_GENERIC_CURRENCY;
			}
			if (name.Equals(CheatCommands.CREATE_ISLAND.name))
			{
				return CREATE_ISLAND;
			}
			if (name.Equals(CheatCommands.INTERSERVER_ADD_VO.name))
			{
				return INTERSERVER_ADD_VO;
			}
			if (name.Equals(CheatCommands.INTERSERVER_DELETE_VOS.name))
			{
				return INTERSERVER_DELETE_VOS;
			}
			if (name.Equals(CheatCommands.INTERSERVER_LOCK_VO.name))
			{
				return INTERSERVER_LOCK_VO;
			}
			if (name.Equals(CheatCommands.INTERSERVER_UNLOCK_VO.name))
			{
				return INTERSERVER_UNLOCK_VO;
			}
			if (name.Equals(CheatCommands.ADVANCE_INTERMEDIATE_LEVEL.name))
			{
				return ADVANCE_INTERMEDIATE_LEVEL;
			}
			if (name.Equals(CheatCommands.ADVANCE_LEVEL.name))
			{
				return ADVANCE_LEVEL;
			}
			if (name.Equals(CheatCommands.SPOOL_TO_GAMETIME.name))
			{
				return SPOOL_TO_GAMETIME;
			}
			if (name.Equals(CheatCommands.USE_LAYOUT.name))
			{
				return USE_LAYOUT;
			}
			if (name.Equals(CheatCommands.CLONE_LAYOUT.name))
			{
				return CLONE_LAYOUT;
			}
			if (name.Equals(CheatCommands.NUKE_ISLAND.name))
			{
				return NUKE_ISLAND;
			}
			if (name.Equals(CheatCommands.UPGRADE_ALL.name))
			{
				return UPGRADE_ALL;
			}
			if (name.Equals(CheatCommands.START_ADVENTURE.name))
			{
				return START_ADVENTURE;
			}
			if (name.Equals(CheatCommands.STOP_ADVENTURE.name))
			{
				return STOP_ADVENTURE;
			}
			if (name.Equals(CheatCommands.CREATE_ITEM_FROM_XML.name))
			{
				return CREATE_ITEM_FROM_XML;
			}
			if (name.Equals(CheatCommands.GIVE_EXP.name))
			{
				return GIVE_EXP;
			}
			if (name.Equals(CheatCommands.SOLVE_ACHIEVEMENT.name))
			{
				return SOLVE_ACHIEVEMENT;
			}
			if (name.Equals(CheatCommands.SOLVE_ACHIEVEMENT_TRIGGER.name))
			{
				return SOLVE_ACHIEVEMENT_TRIGGER;
			}
			if (name.Equals(CheatCommands.CHANGE_ISLAND.name))
			{
				return CHANGE_ISLAND;
			}
			if (name.Equals(CheatCommands.LOGINREWARD_SET_DAYNUMBER.name))
			{
				return LOGINREWARD_SET_DAYNUMBER;
			}
			if (name.Equals(CheatCommands.LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN.name))
			{
				return LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN;
			}
			if (name.Equals(CheatCommands.LOGINREWARD_RESET.name))
			{
				return LOGINREWARD_RESET;
			}
			if (name.Equals(CheatCommands.ANNOUNCE_MESSAGE.name))
			{
				return ANNOUNCE_MESSAGE;
			}
			if (name.Equals(CheatCommands.SCORING_CREATE_DUMMY_DATA.name))
			{
				return SCORING_CREATE_DUMMY_DATA;
			}

			// The message appends the name as received, so unexpected spacing or casing is visible
			// in the exception text.
			throw new System.ArgumentException("No CheatCommands value found for name " + name);
		}

		/// <summary>
		/// Returns the first constant in declaration order with that id, so a shared id can never
		/// return later commands. For example, 1 gives ADD_GOODS, never GIVE_COINS; 3 gives
		/// SOLVE_TRIGGER; 5 gives ENABLE_CHEATS; 6 gives GIVE_GENERIC_CURRENCY; 7 gives
		/// LOGINREWARD_SET_DAYNUMBER; and 0 gives NOTHING_TO_DO, never DISABLE_CHEATS.
		/// </summary>
		public static CheatCommands byCheatTypePersistId(int cheatTypePersistId)
		{
			if (cheatTypePersistId == CheatCommands.NOTHING_TO_DO.cheatTypePersistId)
			{
				return NOTHING_TO_DO;
			}
			if (cheatTypePersistId == CheatCommands.ADD_GOODS.cheatTypePersistId)
			{
				return ADD_GOODS;
			}
			if (cheatTypePersistId == CheatCommands.FORCE_GOODS.cheatTypePersistId)
			{
				return FORCE_GOODS;
			}
			if (cheatTypePersistId == CheatCommands.GIVE_COINS.cheatTypePersistId)
			{
				return GIVE_COINS;
			}
			if (cheatTypePersistId == CheatCommands.ADD_SINGLE_GOOD.cheatTypePersistId)
			{
				return ADD_SINGLE_GOOD;
			}
			// Category 4 first matches here, because none of the five constants checked before it
			// uses 4.
			if (cheatTypePersistId == CheatCommands.CREATE_SHIP.cheatTypePersistId)
			{
				return CREATE_SHIP;
			}
			if (cheatTypePersistId == CheatCommands.ENABLE_CHEATS.cheatTypePersistId)
			{
				return ENABLE_CHEATS;
			}
			if (cheatTypePersistId == CheatCommands.DISABLE_CHEATS.cheatTypePersistId)
			{
				return DISABLE_CHEATS;
			}
			if (cheatTypePersistId == CheatCommands.SOLVE_TRIGGER.cheatTypePersistId)
			{
				return SOLVE_TRIGGER;
			}
			if (cheatTypePersistId == CheatCommands.SOLVE_QUEST.cheatTypePersistId)
			{
				return SOLVE_QUEST;
			}
			if (cheatTypePersistId == CheatCommands.LOSE_QUEST.cheatTypePersistId)
			{
				return LOSE_QUEST;
			}
			if (cheatTypePersistId == CheatCommands.START_POOL.cheatTypePersistId)
			{
				return START_POOL;
			}
			if (cheatTypePersistId == CheatCommands.START_QUEST.cheatTypePersistId)
			{
				return START_QUEST;
			}
			if (cheatTypePersistId == CheatCommands.STOP_POOL.cheatTypePersistId)
			{
				return STOP_POOL;
			}
			// Category 2 first matches here, after the earlier checks have already taken ids 0, 1,
			// 3, 4 and 5.
			if (cheatTypePersistId == CheatCommands.GIVE_RUBIES.cheatTypePersistId)
			{
				return GIVE_RUBIES;
			}
			if (cheatTypePersistId == CheatCommands.GIVE_GENERIC_CURRENCY.cheatTypePersistId)
			{
				return GIVE_GENERIC_CURRENCY;
			}
			if (cheatTypePersistId == CheatCommands.CREATE_ISLAND.cheatTypePersistId)
			{
				return CREATE_ISLAND;
			}
			if (cheatTypePersistId == CheatCommands.INTERSERVER_ADD_VO.cheatTypePersistId)
			{
				return INTERSERVER_ADD_VO;
			}
			if (cheatTypePersistId == CheatCommands.INTERSERVER_DELETE_VOS.cheatTypePersistId)
			{
				return INTERSERVER_DELETE_VOS;
			}
			if (cheatTypePersistId == CheatCommands.INTERSERVER_LOCK_VO.cheatTypePersistId)
			{
				return INTERSERVER_LOCK_VO;
			}
			if (cheatTypePersistId == CheatCommands.INTERSERVER_UNLOCK_VO.cheatTypePersistId)
			{
				return INTERSERVER_UNLOCK_VO;
			}
			if (cheatTypePersistId == CheatCommands.ADVANCE_INTERMEDIATE_LEVEL.cheatTypePersistId)
			{
				return ADVANCE_INTERMEDIATE_LEVEL;
			}
			if (cheatTypePersistId == CheatCommands.ADVANCE_LEVEL.cheatTypePersistId)
			{
				return ADVANCE_LEVEL;
			}
			if (cheatTypePersistId == CheatCommands.SPOOL_TO_GAMETIME.cheatTypePersistId)
			{
				return SPOOL_TO_GAMETIME;
			}
			if (cheatTypePersistId == CheatCommands.USE_LAYOUT.cheatTypePersistId)
			{
				return USE_LAYOUT;
			}
			if (cheatTypePersistId == CheatCommands.CLONE_LAYOUT.cheatTypePersistId)
			{
				return CLONE_LAYOUT;
			}
			if (cheatTypePersistId == CheatCommands.NUKE_ISLAND.cheatTypePersistId)
			{
				return NUKE_ISLAND;
			}
			if (cheatTypePersistId == CheatCommands.UPGRADE_ALL.cheatTypePersistId)
			{
				return UPGRADE_ALL;
			}
			if (cheatTypePersistId == CheatCommands.START_ADVENTURE.cheatTypePersistId)
			{
				return START_ADVENTURE;
			}
			if (cheatTypePersistId == CheatCommands.STOP_ADVENTURE.cheatTypePersistId)
			{
				return STOP_ADVENTURE;
			}
			if (cheatTypePersistId == CheatCommands.CREATE_ITEM_FROM_XML.cheatTypePersistId)
			{
				return CREATE_ITEM_FROM_XML;
			}
			if (cheatTypePersistId == CheatCommands.GIVE_EXP.cheatTypePersistId)
			{
				return GIVE_EXP;
			}
			if (cheatTypePersistId == CheatCommands.SOLVE_ACHIEVEMENT.cheatTypePersistId)
			{
				return SOLVE_ACHIEVEMENT;
			}
			if (cheatTypePersistId == CheatCommands.SOLVE_ACHIEVEMENT_TRIGGER.cheatTypePersistId)
			{
				return SOLVE_ACHIEVEMENT_TRIGGER;
			}
			if (cheatTypePersistId == CheatCommands.CHANGE_ISLAND.cheatTypePersistId)
			{
				return CHANGE_ISLAND;
			}
			if (cheatTypePersistId == CheatCommands.LOGINREWARD_SET_DAYNUMBER.cheatTypePersistId)
			{
				return LOGINREWARD_SET_DAYNUMBER;
			}
			if (cheatTypePersistId == CheatCommands.LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN.cheatTypePersistId)
			{
				return LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN;
			}
			if (cheatTypePersistId == CheatCommands.LOGINREWARD_RESET.cheatTypePersistId)
			{
				return LOGINREWARD_RESET;
			}
			if (cheatTypePersistId == CheatCommands.ANNOUNCE_MESSAGE.cheatTypePersistId)
			{
				return ANNOUNCE_MESSAGE;
			}
			if (cheatTypePersistId == CheatCommands.SCORING_CREATE_DUMMY_DATA.cheatTypePersistId)
			{
				return SCORING_CREATE_DUMMY_DATA;
			}

			// Only ids 0 through 7 occur among the constants, so any other value, such as 8 or -1,
			// ends here instead of returning null.
			throw new System.ArgumentException("No CheatCommands value found for cheatTypePersistId " + cheatTypePersistId);
		}

		/// <summary>
		/// Called once, from the sEnumValues initializer during static initialization. It reads
		/// each constant field, so every one must already be assigned when it runs.
		/// </summary>
		private static flash.Vector<CheatCommands> makeEnumValues()
		{
			// The size 40 equals the constant count. Every index must be written here, or values()
			// would expose a null slot.
			var enumValues = new flash.Vector<CheatCommands>(40);
			// Each slot is a literal index equal to that constant's ordinal. When a constant is
			// inserted, both the index here and the ordinal must move together, or
			// values()[c.ordinal] stops returning c.
			enumValues[0] = CheatCommands.NOTHING_TO_DO;
			enumValues[1] = CheatCommands.ADD_GOODS;
			enumValues[2] = CheatCommands.FORCE_GOODS;
			enumValues[3] = CheatCommands.GIVE_COINS;
			enumValues[4] = CheatCommands.ADD_SINGLE_GOOD;
			enumValues[5] = CheatCommands.CREATE_SHIP;
			enumValues[6] = CheatCommands.ENABLE_CHEATS;
			enumValues[7] = CheatCommands.DISABLE_CHEATS;
			enumValues[8] = CheatCommands.SOLVE_TRIGGER;
			enumValues[9] = CheatCommands.SOLVE_QUEST;
			enumValues[10] = CheatCommands.LOSE_QUEST;
			enumValues[11] = CheatCommands.START_POOL;
			enumValues[12] = CheatCommands.START_QUEST;
			enumValues[13] = CheatCommands.STOP_POOL;
			enumValues[14] = CheatCommands.GIVE_RUBIES;
			enumValues[15] = CheatCommands.GIVE_GENERIC_CURRENCY;
			enumValues[16] = CheatCommands.CREATE_ISLAND;
			enumValues[17] = CheatCommands.INTERSERVER_ADD_VO;
			enumValues[18] = CheatCommands.INTERSERVER_DELETE_VOS;
			enumValues[19] = CheatCommands.INTERSERVER_LOCK_VO;
			enumValues[20] = CheatCommands.INTERSERVER_UNLOCK_VO;
			enumValues[21] = CheatCommands.ADVANCE_INTERMEDIATE_LEVEL;
			enumValues[22] = CheatCommands.ADVANCE_LEVEL;
			enumValues[23] = CheatCommands.SPOOL_TO_GAMETIME;
			enumValues[24] = CheatCommands.USE_LAYOUT;
			enumValues[25] = CheatCommands.CLONE_LAYOUT;
			enumValues[26] = CheatCommands.NUKE_ISLAND;
			enumValues[27] = CheatCommands.UPGRADE_ALL;
			enumValues[28] = CheatCommands.START_ADVENTURE;
			enumValues[29] = CheatCommands.STOP_ADVENTURE;
			enumValues[30] = CheatCommands.CREATE_ITEM_FROM_XML;
			enumValues[31] = CheatCommands.GIVE_EXP;
			enumValues[32] = CheatCommands.SOLVE_ACHIEVEMENT;
			enumValues[33] = CheatCommands.SOLVE_ACHIEVEMENT_TRIGGER;
			enumValues[34] = CheatCommands.CHANGE_ISLAND;
			enumValues[35] = CheatCommands.LOGINREWARD_SET_DAYNUMBER;
			enumValues[36] = CheatCommands.LOGINREWARD_SET_DAYS_SINCE_LAST_LOGIN;
			enumValues[37] = CheatCommands.LOGINREWARD_RESET;
			enumValues[38] = CheatCommands.ANNOUNCE_MESSAGE;
			enumValues[39] = CheatCommands.SCORING_CREATE_DUMMY_DATA;
			// The one vector instance that values() hands out on every call; it is built once and
			// never rebuilt.
			return enumValues;
		}

		/// <summary>
		/// Returns the shared vector itself, so callers that modify it change the result for
		/// everyone.
		/// </summary>
		public static flash.Vector<CheatCommands> values()
		{
			// Order matches ordinal order, so iterating starts at NOTHING_TO_DO and ends at
			// SCORING_CREATE_DUMMY_DATA.
			return sEnumValues;
		}

		/// <summary>
		/// Returns only the bare name, for example "GIVE_COINS", with no ordinal or category. That
		/// text can be passed straight back to byName to recover the same constant.
		/// </summary>
		public override string toString()
		{
			return this._name;
		}

		/// <summary>
		/// Read-only view of the field that byName compares against and toString prints.
		/// </summary>
		public string name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Read-only. byOrdinal compares against this value, and it matches the constant's slot in
		/// values().
		/// </summary>
		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}

		/// <summary>
		/// Read-only and not unique across constants. byCheatTypePersistId maps a value back only
		/// to the first constant declared with it.
		/// </summary>
		public int cheatTypePersistId
		{
			get
			{
				return __cheatTypePersistId;
			}
		}

		/// <summary>
		/// Reports CheatCommands for every constant; nothing here varies with the instance.
		/// </summary>
		public System.Type serializationType()
		{
			return (typeof(CheatCommands));
		}

		/// <summary>
		/// Constants are singletons, so a duplicate is the same instance. Equality and ordinal
		/// lookups therefore keep working on copies.
		/// </summary>
		public VODynamicType duplicate()
		{
			// No allocation and no copying, so a.duplicate() == a holds for every constant, and
			// reference comparisons still succeed on the result.
			return this;
		}

		/// <summary>
		/// Never marked duplicated, since duplicate never creates a new instance.
		/// </summary>
		public bool isDuplicated()
		{
			return false;
		}

		/// <summary>
		/// No fields are written, so the stream carries no command identity from this method.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		/// <summary>
		/// Reads nothing, matching writeExternal, so the input position is left where it was and
		/// this instance keeps the fields it was constructed with.
		/// </summary>
		public void readExternal(IDataInput input)
		{
		}
	}
}
