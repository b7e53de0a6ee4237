/*
 * Defines twelve singleton GameCheats flags. Each has a name, an ordinal equal to its index in
 * values(), and a bitMask equal to 1 shifted left by that ordinal, so the masks are distinct
 * powers of two from 1 to 2048. Lookups by ordinal, name or mask scan the flags in declaration
 * order and throw ArgumentException when nothing matches. Because the flags are singletons,
 * duplicate returns the same object and equality compares ordinals.
 */
using System;
using FluorineFx.AMF3;

using flash;
using String = System.String;

namespace com.alvoria.anno.cheat {
	public class GameCheats : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<GameCheats> {
		public readonly static GameCheats CHEAT_ACCOUNT = new GameCheats("CHEAT_ACCOUNT", 0, 1);
		public readonly static GameCheats DISABLE_INTERMEDIATE_LEVEL = new GameCheats("DISABLE_INTERMEDIATE_LEVEL", 1, 2);
		public readonly static GameCheats DISABLE_FERTILITIES = new GameCheats("DISABLE_FERTILITIES", 2, 4);
		public readonly static GameCheats DISABLE_BUILDING_COSTS = new GameCheats("DISABLE_BUILDING_COSTS", 3, 8);
		public readonly static GameCheats DISABLE_GAME_LOGIC = new GameCheats("DISABLE_GAME_LOGIC", 4, 16);
		public readonly static GameCheats DISABLE_ADVISOR = new GameCheats("DISABLE_ADVISOR", 5, 32);
		public readonly static GameCheats DISABLE_EXPANDING_INTERFACE = new GameCheats("DISABLE_EXPANDING_INTERFACE", 6, 64);
		public readonly static GameCheats DISABLE_DYNAMIC_ADVISOR = new GameCheats("DISABLE_DYNAMIC_ADVISOR", 7, 128);
		public readonly static GameCheats INSPECT_ACCOUNT = new GameCheats("INSPECT_ACCOUNT", 8, 256);
		/// <summary>
		/// Masks double at each step; for example, DISABLE_GAME_LOGIC at ordinal 4 has 16 = 1
		/// &lt;&lt; 4. A new flag keeps its own bit only if it takes the next unused power of two,
		/// 4096.
		/// </summary>
		public readonly static GameCheats DISABLE_ASCENSION_LOGIC = new GameCheats("DISABLE_ASCENSION_LOGIC", 9, 512);
		public readonly static GameCheats SUPRESS_QUEST_WINDOWS = new GameCheats("SUPRESS_QUEST_WINDOWS", 10, 1024);
		public readonly static GameCheats IGNORE_LOCA_MANAGER = new GameCheats("IGNORE_LOCA_MANAGER", 11, 2048);
		
		private readonly String _name;
		private readonly int _ordinal;
				
		private readonly int __bitMask;
		
		/// <summary>
		/// The constructor is private, so the twelve static fields are the only instances. Each
		/// lookup returns the first match, so ordinals, names and masks must each stay unique.
		/// </summary>
		private GameCheats(String name, int ordinal, int bitMask) {
			_name = name;
			_ordinal = ordinal;
			__bitMask = bitMask;
		}
		
		/// <summary>
		/// Compares ordinals only. other must not be null, since other.ordinal is read directly.
		/// </summary>
		public bool Equals(GameCheats other) {
			return ordinal == other.ordinal;
		}
		
		/// <summary>
		/// Example: byOrdinal(11) reaches the last check and returns IGNORE_LOCA_MANAGER, while
		/// byOrdinal(12) throws.
		/// </summary>
		public static GameCheats byOrdinal(int ordinal) {
			if (ordinal == CHEAT_ACCOUNT.ordinal) return CHEAT_ACCOUNT;
			if (ordinal == DISABLE_INTERMEDIATE_LEVEL.ordinal) return DISABLE_INTERMEDIATE_LEVEL;
			if (ordinal == DISABLE_FERTILITIES.ordinal) return DISABLE_FERTILITIES;
			if (ordinal == DISABLE_BUILDING_COSTS.ordinal) return DISABLE_BUILDING_COSTS;
			if (ordinal == DISABLE_GAME_LOGIC.ordinal) return DISABLE_GAME_LOGIC;
			if (ordinal == DISABLE_ADVISOR.ordinal) return DISABLE_ADVISOR;
			if (ordinal == DISABLE_EXPANDING_INTERFACE.ordinal) return DISABLE_EXPANDING_INTERFACE;
			if (ordinal == DISABLE_DYNAMIC_ADVISOR.ordinal) return DISABLE_DYNAMIC_ADVISOR;
			if (ordinal == INSPECT_ACCOUNT.ordinal) return INSPECT_ACCOUNT;
			if (ordinal == DISABLE_ASCENSION_LOGIC.ordinal) return DISABLE_ASCENSION_LOGIC;
			if (ordinal == SUPRESS_QUEST_WINDOWS.ordinal) return SUPRESS_QUEST_WINDOWS;
			if (ordinal == IGNORE_LOCA_MANAGER.ordinal) return IGNORE_LOCA_MANAGER;
			throw new ArgumentException("No GameCheats value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Matching is case-sensitive and needs the exact spelling, such as
		/// "SUPRESS_QUEST_WINDOWS". name must not be null.
		/// </summary>
		public static GameCheats byName(String name) {
			if (name.Equals(CHEAT_ACCOUNT.name)) return CHEAT_ACCOUNT;
			if (name.Equals(DISABLE_INTERMEDIATE_LEVEL.name)) return DISABLE_INTERMEDIATE_LEVEL;
			if (name.Equals(DISABLE_FERTILITIES.name)) return DISABLE_FERTILITIES;
			if (name.Equals(DISABLE_BUILDING_COSTS.name)) return DISABLE_BUILDING_COSTS;
			if (name.Equals(DISABLE_GAME_LOGIC.name)) return DISABLE_GAME_LOGIC;
			if (name.Equals(DISABLE_ADVISOR.name)) return DISABLE_ADVISOR;
			if (name.Equals(DISABLE_EXPANDING_INTERFACE.name)) return DISABLE_EXPANDING_INTERFACE;
			if (name.Equals(DISABLE_DYNAMIC_ADVISOR.name)) return DISABLE_DYNAMIC_ADVISOR;
			if (name.Equals(INSPECT_ACCOUNT.name)) return INSPECT_ACCOUNT;
			if (name.Equals(DISABLE_ASCENSION_LOGIC.name)) return DISABLE_ASCENSION_LOGIC;
			if (name.Equals(SUPRESS_QUEST_WINDOWS.name)) return SUPRESS_QUEST_WINDOWS;
			if (name.Equals(IGNORE_LOCA_MANAGER.name)) return IGNORE_LOCA_MANAGER;
			throw new ArgumentException("No GameCheats value found for name " + name);
		}
		
		/// <summary>
		/// Matches only a single flag. A combined mask such as 3 (CHEAT_ACCOUNT with
		/// DISABLE_INTERMEDIATE_LEVEL), or 0, equals no bitMask and throws. A set of flags
		/// therefore has to be checked one value at a time, for example (mask &amp; f.bitMask) != 0
		/// for each f in values().
		/// </summary>
		public static GameCheats byBitMask(int bitMask) {
			if (bitMask == CHEAT_ACCOUNT.bitMask) return CHEAT_ACCOUNT;
			if (bitMask == DISABLE_INTERMEDIATE_LEVEL.bitMask) return DISABLE_INTERMEDIATE_LEVEL;
			if (bitMask == DISABLE_FERTILITIES.bitMask) return DISABLE_FERTILITIES;
			if (bitMask == DISABLE_BUILDING_COSTS.bitMask) return DISABLE_BUILDING_COSTS;
			if (bitMask == DISABLE_GAME_LOGIC.bitMask) return DISABLE_GAME_LOGIC;
			if (bitMask == DISABLE_ADVISOR.bitMask) return DISABLE_ADVISOR;
			if (bitMask == DISABLE_EXPANDING_INTERFACE.bitMask) return DISABLE_EXPANDING_INTERFACE;
			if (bitMask == DISABLE_DYNAMIC_ADVISOR.bitMask) return DISABLE_DYNAMIC_ADVISOR;
			if (bitMask == INSPECT_ACCOUNT.bitMask) return INSPECT_ACCOUNT;
			if (bitMask == DISABLE_ASCENSION_LOGIC.bitMask) return DISABLE_ASCENSION_LOGIC;
			if (bitMask == SUPRESS_QUEST_WINDOWS.bitMask) return SUPRESS_QUEST_WINDOWS;
			if (bitMask == IGNORE_LOCA_MANAGER.bitMask) return IGNORE_LOCA_MANAGER;
			throw new ArgumentException("No GameCheats value found for bitMask " + bitMask);
		}
		
		/// <summary>
		/// Declared after all the flag fields because static field initializers run in textual
		/// order. If it were placed earlier, the vector would be filled with nulls.
		/// </summary>
		private static readonly Vector<GameCheats> sEnumValues = makeEnumValues();
		
		private static Vector<GameCheats> makeEnumValues() {
			// Created with length 12 and filled by index, so each entry's index equals that flag's
			// ordinal. Adding a flag needs a new slot and a larger length.
			Vector<GameCheats> enumValues = new Vector<GameCheats>(12);
			enumValues[0] = CHEAT_ACCOUNT;
			enumValues[1] = DISABLE_INTERMEDIATE_LEVEL;
			enumValues[2] = DISABLE_FERTILITIES;
			enumValues[3] = DISABLE_BUILDING_COSTS;
			enumValues[4] = DISABLE_GAME_LOGIC;
			enumValues[5] = DISABLE_ADVISOR;
			enumValues[6] = DISABLE_EXPANDING_INTERFACE;
			enumValues[7] = DISABLE_DYNAMIC_ADVISOR;
			enumValues[8] = INSPECT_ACCOUNT;
			enumValues[9] = DISABLE_ASCENSION_LOGIC;
			enumValues[10] = SUPRESS_QUEST_WINDOWS;
			enumValues[11] = IGNORE_LOCA_MANAGER;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the shared vector itself, not a copy, so a caller that changes it changes what
		/// every later call sees.
		/// </summary>
		public static Vector<GameCheats> values() {
			return sEnumValues;
		}
		
		public override String toString() {
			return name;
		}
		
		public String name {
			get { return _name; }
		}
		
		public int ordinal {
			get { return _ordinal; }
		}
		
		public int bitMask {
			get { return __bitMask; }
		}
	
		public Type serializationType() {
			return typeof(GameCheats);
		}
		
		/// <summary>
		/// Returns this rather than a copy, so duplicated object graphs keep the same singleton and
		/// ordinal equality still holds.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		
		public bool isDuplicated() {
			return false;
		}
		
		public void writeExternal(IDataOutput output) {
		}
		
		public void readExternal(IDataInput input) {
		}
	}
}
