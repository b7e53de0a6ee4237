/*
 * Defines a closed set of seven cheat categories as shared singleton instances. Each carries a
 * name, a zero-based ordinal, a persist id and a single-bit mask. Static lookups map any of those
 * keys back to its instance by testing each constant in turn, and values() lists them in ordinal
 * order. duplicate returns the same object and the externalize methods move no data, so a
 * duplicated category is still one of these seven instances.
 */
namespace com.alvoria.anno.cheat {
	
	using System;
	using FluorineFx.AMF3;
	using com.alvoria.anno.serialization;
	
	public class CheatTypes : flash.Object, IExternalizable, Duplicable, VODynamicType {
		private readonly string _name;
		private readonly int _ordinal;
		/// <summary>
		/// Private, so no instances exist beyond the static constants below. In each constant,
		/// persistId is the ordinal plus one and bitMask is 1 shifted left by the ordinal; for
		/// example SHIP has ordinal 3, persistId 4 and bitMask 8.
		/// </summary>
		private CheatTypes(String name, int ordinal, int persistId, int bitMask) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
			__bitMask = bitMask;
		}
		
		public static readonly CheatTypes GOODS = new CheatTypes("GOODS", 0, 1, 1);
		public static readonly CheatTypes RUBIES = new CheatTypes("RUBIES", 1, 2, 2);
		public static readonly CheatTypes QUEST = new CheatTypes("QUEST", 2, 3, 4);
		public static readonly CheatTypes SHIP = new CheatTypes("SHIP", 3, 4, 8);
		public static readonly CheatTypes GAME = new CheatTypes("GAME", 4, 5, 16);
		public static readonly CheatTypes DATABASE = new CheatTypes("DATABASE", 5, 6, 32);
		public static readonly CheatTypes LOGINREWARD = new CheatTypes("LOGINREWARD", 6, 7, 64);
		/// <summary>
		/// Must stay below the constants: static field initializers run in textual order, so built
		/// any earlier, the vector would hold null entries.
		/// </summary>
		private static readonly flash.Vector<CheatTypes> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Tests each constant in turn; an ordinal outside 0 to 6 falls through to the
		/// ArgumentException.
		/// </summary>
		public static CheatTypes byOrdinal(int ordinal) {
			if (ordinal == GOODS.ordinal) {
				return CheatTypes.GOODS;
			}
			if (ordinal == RUBIES.ordinal) {
				return CheatTypes.RUBIES;
			}
			if (ordinal == QUEST.ordinal) {
				return CheatTypes.QUEST;
			}
			if (ordinal == SHIP.ordinal) {
				return CheatTypes.SHIP;
			}
			if (ordinal == GAME.ordinal) {
				return CheatTypes.GAME;
			}
			if (ordinal == DATABASE.ordinal) {
				return CheatTypes.DATABASE;
			}
			if (ordinal == LOGINREWARD.ordinal) {
				return CheatTypes.LOGINREWARD;
			}
			throw new ArgumentException("No CheatTypes value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Matching uses string.Equals, so it is exact and case-sensitive: "GOODS" resolves but
		/// "goods" throws. A null name fails on the first Equals call with NullReferenceException
		/// rather than the ArgumentException.
		/// </summary>
		public static CheatTypes byName(string name) {
			if (name.Equals(CheatTypes.GOODS.name)) {
				return CheatTypes.GOODS;
			}
			if (name.Equals(CheatTypes.RUBIES.name)) {
				return CheatTypes.RUBIES;
			}
			if (name.Equals(CheatTypes.QUEST.name)) {
				return CheatTypes.QUEST;
			}
			if (name.Equals(CheatTypes.SHIP.name)) {
				return CheatTypes.SHIP;
			}
			if (name.Equals(CheatTypes.GAME.name)) {
				return CheatTypes.GAME;
			}
			if (name.Equals(CheatTypes.DATABASE.name)) {
				return CheatTypes.DATABASE;
			}
			if (name.Equals(CheatTypes.LOGINREWARD.name)) {
				return CheatTypes.LOGINREWARD;
			}
			throw new ArgumentException("No CheatTypes value found for name " + name);
		}
		
		/// <summary>
		/// Persist ids run from 1 to 7, so byPersistId(0) throws even though 0 is the ordinal of
		/// GOODS.
		/// </summary>
		public static CheatTypes byPersistId(int persistId) {
			if (persistId == CheatTypes.GOODS.persistId) {
				return CheatTypes.GOODS;
			}
			if (persistId == CheatTypes.RUBIES.persistId) {
				return CheatTypes.RUBIES;
			}
			if (persistId == CheatTypes.QUEST.persistId) {
				return CheatTypes.QUEST;
			}
			if (persistId == CheatTypes.SHIP.persistId) {
				return CheatTypes.SHIP;
			}
			if (persistId == CheatTypes.GAME.persistId) {
				return CheatTypes.GAME;
			}
			if (persistId == CheatTypes.DATABASE.persistId) {
				return CheatTypes.DATABASE;
			}
			if (persistId == CheatTypes.LOGINREWARD.persistId) {
				return CheatTypes.LOGINREWARD;
			}
			throw new ArgumentException("No CheatTypes value found for persistId " + persistId);
		}
		
		/// <summary>
		/// Matches one exact mask, not a combination: byBitMask(24), which is SHIP's 8 plus GAME's
		/// 16, matches no constant and throws.
		/// </summary>
		public static CheatTypes byBitMask(int bitMask) {
			if (bitMask == CheatTypes.GOODS.bitMask) {
				return CheatTypes.GOODS;
			}
			if (bitMask == CheatTypes.RUBIES.bitMask) {
				return CheatTypes.RUBIES;
			}
			if (bitMask == CheatTypes.QUEST.bitMask) {
				return CheatTypes.QUEST;
			}
			if (bitMask == CheatTypes.SHIP.bitMask) {
				return CheatTypes.SHIP;
			}
			if (bitMask == CheatTypes.GAME.bitMask) {
				return CheatTypes.GAME;
			}
			if (bitMask == CheatTypes.DATABASE.bitMask) {
				return CheatTypes.DATABASE;
			}
			if (bitMask == CheatTypes.LOGINREWARD.bitMask) {
				return CheatTypes.LOGINREWARD;
			}
			throw new ArgumentException("No CheatTypes value found for bitMask " + bitMask);
		}
		
		private static flash.Vector<CheatTypes> makeEnumValues() {
			flash.Vector<CheatTypes> enumValues = new flash.Vector<CheatTypes>(7);
			enumValues[0] = GOODS;
			enumValues[1] = RUBIES;
			enumValues[2] = QUEST;
			enumValues[3] = SHIP;
			enumValues[4] = GAME;
			enumValues[5] = DATABASE;
			enumValues[6] = LOGINREWARD;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the same shared vector on every call rather than a copy, so writing into it
		/// changes what later callers see.
		/// </summary>
		public static flash.Vector<CheatTypes> values() {
			return sEnumValues;
		}
		
		public override string toString() {
			return name;
		}
		
		public string name {
			get { return _name; }
		}
		
		public int ordinal {
			get { return _ordinal; }
		}
		
		private readonly int __persistId;
		public int persistId {
			get { return __persistId; }
		}
		
		private readonly int __bitMask;
		public int bitMask {
			get { return __bitMask; }
		}
		
		public Type serializationType() {
			return typeof(CheatTypes);
		}
		
		/// <summary>
		/// Returning this keeps identity comparisons with the constants valid after an object
		/// holding a category is duplicated.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		
		public bool isDuplicated() {
			return false;
		}
		
		public void writeExternal(IDataOutput output) {
			// nothing to do
		}
		
		public void readExternal(IDataInput input) {
			// nothing to do
		}
	}
}
