/*
 * Defines the task types as a class-based enumeration: twenty-six static readonly instances, each
 * carrying a name, an ordinal that is its position in values(), and a separate persistent id. The
 * private constructor keeps creation inside the class, so equality by ordinal agrees with
 * identity. Three lookups, by ordinal, name or persistent id, walk the constants in declaration
 * order and throw ArgumentException on a miss. Since every field is readonly, the instances are
 * shared rather than copied, and the AMF3 hooks read and write nothing of their own.
 */
using System;
using flash;
using FluorineFx.AMF3;
using RalroTix;


namespace com.alvoria.anno.task {
	public class TaskType: flash.Object, IExternalizable, Duplicable, VODynamicType, System.IEquatable<com.alvoria.anno.task.TaskType> {

		/// <summary>
		/// NONE and STOP keep ordinal and persistent id equal, as do CHANGE_ISLAND and PLAYER_TRADE
		/// at 2 and 3; the two numbers part ways only after PLAYER_TRADE.
		/// </summary>
		public static readonly com.alvoria.anno.task.TaskType NONE = new com.alvoria.anno.task.TaskType("NONE", 0, 0);
		public static readonly com.alvoria.anno.task.TaskType STOP = new com.alvoria.anno.task.TaskType("STOP", 1, 1);
		public static readonly com.alvoria.anno.task.TaskType CHANGE_ISLAND = new com.alvoria.anno.task.TaskType("CHANGE_ISLAND", 2, 2);
		public static readonly com.alvoria.anno.task.TaskType PLAYER_TRADE = new com.alvoria.anno.task.TaskType("PLAYER_TRADE", 3, 3);
		/// <summary>
		/// Persistent id 4 is never assigned, so from here to the last constant the persistent id
		/// is the ordinal plus one: EXPLORE_SMALL is ordinal 4 and persistent id 5, and
		/// CONSTRUCTION_TRANSFER is ordinal 25 and persistent id 26. Storing ordinal 5 and reading
		/// it back through byPersistId yields EXPLORE_SMALL instead of EXPLORE_MEDIUM.
		/// </summary>
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_SMALL = new com.alvoria.anno.task.TaskType("EXPLORE_SMALL", 4, 5);
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_MEDIUM = new com.alvoria.anno.task.TaskType("EXPLORE_MEDIUM", 5, 6);
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_LARGE = new com.alvoria.anno.task.TaskType("EXPLORE_LARGE", 6, 7);
		/// <summary>
		/// Size variants come in consecutive triples ordered small, medium, large: explore at
		/// ordinals 4 to 6, colonize at 7 to 9, transfer at 10 to 12 and treasure at 13 to 15.
		/// </summary>
		public static readonly com.alvoria.anno.task.TaskType COLONIZE_SMALL = new com.alvoria.anno.task.TaskType("COLONIZE_SMALL", 7, 8);
		public static readonly com.alvoria.anno.task.TaskType COLONIZE_MEDIUM = new com.alvoria.anno.task.TaskType("COLONIZE_MEDIUM", 8, 9);
		public static readonly com.alvoria.anno.task.TaskType COLONIZE_LARGE = new com.alvoria.anno.task.TaskType("COLONIZE_LARGE", 9, 10);
		public static readonly com.alvoria.anno.task.TaskType TRANSFER_SMALL = new com.alvoria.anno.task.TaskType("TRANSFER_SMALL", 10, 11);
		public static readonly com.alvoria.anno.task.TaskType TRANSFER_MEDIUM = new com.alvoria.anno.task.TaskType("TRANSFER_MEDIUM", 11, 12);
		public static readonly com.alvoria.anno.task.TaskType TRANSFER_LARGE = new com.alvoria.anno.task.TaskType("TRANSFER_LARGE", 12, 13);
		public static readonly com.alvoria.anno.task.TaskType TREASURE_SMALL = new com.alvoria.anno.task.TaskType("TREASURE_SMALL", 13, 14);
		public static readonly com.alvoria.anno.task.TaskType TREASURE_MEDIUM = new com.alvoria.anno.task.TaskType("TREASURE_MEDIUM", 14, 15);
		public static readonly com.alvoria.anno.task.TaskType TREASURE_LARGE = new com.alvoria.anno.task.TaskType("TREASURE_LARGE", 15, 16);
		/// <summary>
		/// Further variants follow the triples instead of sitting beside their families: treasure
		/// kinds also appear at 16 and 22 to 24, and explore kinds at 17 to 19 and 21, so no family
		/// can be picked out by one contiguous ordinal range.
		/// </summary>
		public static readonly com.alvoria.anno.task.TaskType TREASURE_EASTER = new com.alvoria.anno.task.TaskType("TREASURE_EASTER", 16, 17);
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_SMALL_SHOP = new com.alvoria.anno.task.TaskType("EXPLORE_SMALL_SHOP", 17, 18);
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_MEDIUM_SHOP = new com.alvoria.anno.task.TaskType("EXPLORE_MEDIUM_SHOP", 18, 19);
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_LARGE_SHOP = new com.alvoria.anno.task.TaskType("EXPLORE_LARGE_SHOP", 19, 20);
		public static readonly com.alvoria.anno.task.TaskType ORIENTAL_TRADE = new com.alvoria.anno.task.TaskType("ORIENTAL_TRADE", 20, 21);
		public static readonly com.alvoria.anno.task.TaskType EXPLORE_SMALL_WHEAT_ONLY = new com.alvoria.anno.task.TaskType("EXPLORE_SMALL_WHEAT_ONLY", 21, 22);
		public static readonly com.alvoria.anno.task.TaskType TREASURE_XMAS = new com.alvoria.anno.task.TaskType("TREASURE_XMAS", 22, 23);
		public static readonly com.alvoria.anno.task.TaskType TREASURE_PREMIUM = new com.alvoria.anno.task.TaskType("TREASURE_PREMIUM", 23, 24);
		public static readonly com.alvoria.anno.task.TaskType TREASURE_MONUMENT = new com.alvoria.anno.task.TaskType("TREASURE_MONUMENT", 24, 25);
		/// <summary>
		/// This is the last constant; its ordinal 25 is the highest slot in the vector that
		/// makeEnumValues sizes to 26.
		/// </summary>
		public static readonly com.alvoria.anno.task.TaskType CONSTRUCTION_TRANSFER = new com.alvoria.anno.task.TaskType("CONSTRUCTION_TRANSFER", 25, 26);
		/// <summary>
		/// These fields are set once in the constructor and stay readonly afterwards, which is what
		/// lets duplicate hand out the same object.
		/// </summary>
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;

		private TaskType(string name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}


		/// <summary>
		/// Static initializers run in source order, so this must stay after every constant; placed
		/// above them, makeEnumValues would read the constants before assignment and store nulls.
		/// </summary>
		private static readonly Vector<com.alvoria.anno.task.TaskType> sEnumValues = makeEnumValues();


		/// <summary>
		/// Compares ordinals only; because the class creates no instances beyond the constants, two
		/// equal ordinals mean the same object. A null argument throws when its ordinal is read.
		/// </summary>
		public bool Equals(com.alvoria.anno.task.TaskType other) {
			return ordinal == other.ordinal;
		}

		/// <returns>all possible enumeration values</returns>
		public static Vector<com.alvoria.anno.task.TaskType> values() {
			// Every call returns the same vector built once at type initialization, so a change
			// made through it is seen by all later callers.
			return sEnumValues;
		}

		/// <summary>
		/// Tests each constant in declaration order, so the last type needs 26 comparisons; any
		/// ordinal outside 0 to 25, such as 26 or -1, ends in the ArgumentException.
		/// </summary>
		public static com.alvoria.anno.task.TaskType byOrdinal(int ordinal) {
			if (ordinal == NONE.ordinal) {
				return NONE;
			} else if (ordinal == STOP.ordinal) {
				return STOP;
			} else if (ordinal == CHANGE_ISLAND.ordinal) {
				return CHANGE_ISLAND;
			} else if (ordinal == PLAYER_TRADE.ordinal) {
				return PLAYER_TRADE;
			} else if (ordinal == EXPLORE_SMALL.ordinal) {
				return EXPLORE_SMALL;
			} else if (ordinal == EXPLORE_MEDIUM.ordinal) {
				return EXPLORE_MEDIUM;
			} else if (ordinal == EXPLORE_LARGE.ordinal) {
				return EXPLORE_LARGE;
			} else if (ordinal == COLONIZE_SMALL.ordinal) {
				return COLONIZE_SMALL;
			} else if (ordinal == COLONIZE_MEDIUM.ordinal) {
				return COLONIZE_MEDIUM;
			} else if (ordinal == COLONIZE_LARGE.ordinal) {
				return COLONIZE_LARGE;
			} else if (ordinal == TRANSFER_SMALL.ordinal) {
				return TRANSFER_SMALL;
			} else if (ordinal == TRANSFER_MEDIUM.ordinal) {
				return TRANSFER_MEDIUM;
			} else if (ordinal == TRANSFER_LARGE.ordinal) {
				return TRANSFER_LARGE;
			} else if (ordinal == TREASURE_SMALL.ordinal) {
				return TREASURE_SMALL;
			} else if (ordinal == TREASURE_MEDIUM.ordinal) {
				return TREASURE_MEDIUM;
			} else if (ordinal == TREASURE_LARGE.ordinal) {
				return TREASURE_LARGE;
			} else if (ordinal == TREASURE_EASTER.ordinal) {
				return TREASURE_EASTER;
			} else if (ordinal == EXPLORE_SMALL_SHOP.ordinal) {
				return EXPLORE_SMALL_SHOP;
			} else if (ordinal == EXPLORE_MEDIUM_SHOP.ordinal) {
				return EXPLORE_MEDIUM_SHOP;
			} else if (ordinal == EXPLORE_LARGE_SHOP.ordinal) {
				return EXPLORE_LARGE_SHOP;
			} else if (ordinal == ORIENTAL_TRADE.ordinal) {
				return ORIENTAL_TRADE;
			} else if (ordinal == EXPLORE_SMALL_WHEAT_ONLY.ordinal) {
				return EXPLORE_SMALL_WHEAT_ONLY;
			} else if (ordinal == TREASURE_XMAS.ordinal) {
				return TREASURE_XMAS;
			} else if (ordinal == TREASURE_PREMIUM.ordinal) {
				return TREASURE_PREMIUM;
			} else if (ordinal == TREASURE_MONUMENT.ordinal) {
				return TREASURE_MONUMENT;
			} else if (ordinal == CONSTRUCTION_TRANSFER.ordinal) {
				return CONSTRUCTION_TRANSFER;
			} else {
			throw new System.ArgumentException("No TaskType value found for ordinal " + ordinal);
			}
		}
		/// <summary>
		/// Matches with string.Equals, which is ordinal and case-sensitive: "TREASURE_XMAS" returns
		/// TREASURE_XMAS while "treasure_xmas" throws. A null name throws NullReferenceException on
		/// the first comparison rather than the ArgumentException.
		/// </summary>
		public static com.alvoria.anno.task.TaskType byName(string name) {
			if (name.Equals(NONE.name)) {
				return NONE;
			} else if (name.Equals(STOP.name)) {
				return STOP;
			} else if (name.Equals(CHANGE_ISLAND.name)) {
				return CHANGE_ISLAND;
			} else if (name.Equals(PLAYER_TRADE.name)) {
				return PLAYER_TRADE;
			} else if (name.Equals(EXPLORE_SMALL.name)) {
				return EXPLORE_SMALL;
			} else if (name.Equals(EXPLORE_MEDIUM.name)) {
				return EXPLORE_MEDIUM;
			} else if (name.Equals(EXPLORE_LARGE.name)) {
				return EXPLORE_LARGE;
			} else if (name.Equals(COLONIZE_SMALL.name)) {
				return COLONIZE_SMALL;
			} else if (name.Equals(COLONIZE_MEDIUM.name)) {
				return COLONIZE_MEDIUM;
			} else if (name.Equals(COLONIZE_LARGE.name)) {
				return COLONIZE_LARGE;
			} else if (name.Equals(TRANSFER_SMALL.name)) {
				return TRANSFER_SMALL;
			} else if (name.Equals(TRANSFER_MEDIUM.name)) {
				return TRANSFER_MEDIUM;
			} else if (name.Equals(TRANSFER_LARGE.name)) {
				return TRANSFER_LARGE;
			} else if (name.Equals(TREASURE_SMALL.name)) {
				return TREASURE_SMALL;
			} else if (name.Equals(TREASURE_MEDIUM.name)) {
				return TREASURE_MEDIUM;
			} else if (name.Equals(TREASURE_LARGE.name)) {
				return TREASURE_LARGE;
			} else if (name.Equals(TREASURE_EASTER.name)) {
				return TREASURE_EASTER;
			} else if (name.Equals(EXPLORE_SMALL_SHOP.name)) {
				return EXPLORE_SMALL_SHOP;
			} else if (name.Equals(EXPLORE_MEDIUM_SHOP.name)) {
				return EXPLORE_MEDIUM_SHOP;
			} else if (name.Equals(EXPLORE_LARGE_SHOP.name)) {
				return EXPLORE_LARGE_SHOP;
			} else if (name.Equals(ORIENTAL_TRADE.name)) {
				return ORIENTAL_TRADE;
			} else if (name.Equals(EXPLORE_SMALL_WHEAT_ONLY.name)) {
				return EXPLORE_SMALL_WHEAT_ONLY;
			} else if (name.Equals(TREASURE_XMAS.name)) {
				return TREASURE_XMAS;
			} else if (name.Equals(TREASURE_PREMIUM.name)) {
				return TREASURE_PREMIUM;
			} else if (name.Equals(TREASURE_MONUMENT.name)) {
				return TREASURE_MONUMENT;
			} else if (name.Equals(CONSTRUCTION_TRANSFER.name)) {
				return CONSTRUCTION_TRANSFER;
			} else {
			throw new System.ArgumentException("No TaskType value found for name " + name);
			}
		}
		/// <summary>
		/// Resolves stored ids, not positions: byPersistId(5) returns EXPLORE_SMALL, whose ordinal
		/// is 4, and byPersistId(26) returns CONSTRUCTION_TRANSFER. The id 4, negatives and
		/// anything above 26 match nothing and throw.
		/// </summary>
		public static com.alvoria.anno.task.TaskType byPersistId(int persistId) {
			if (persistId == NONE.persistId) {
				return NONE;
			} else if (persistId == STOP.persistId) {
				return STOP;
			} else if (persistId == CHANGE_ISLAND.persistId) {
				return CHANGE_ISLAND;
			} else if (persistId == PLAYER_TRADE.persistId) {
				return PLAYER_TRADE;
			} else if (persistId == EXPLORE_SMALL.persistId) {
				return EXPLORE_SMALL;
			} else if (persistId == EXPLORE_MEDIUM.persistId) {
				return EXPLORE_MEDIUM;
			} else if (persistId == EXPLORE_LARGE.persistId) {
				return EXPLORE_LARGE;
			} else if (persistId == COLONIZE_SMALL.persistId) {
				return COLONIZE_SMALL;
			} else if (persistId == COLONIZE_MEDIUM.persistId) {
				return COLONIZE_MEDIUM;
			} else if (persistId == COLONIZE_LARGE.persistId) {
				return COLONIZE_LARGE;
			} else if (persistId == TRANSFER_SMALL.persistId) {
				return TRANSFER_SMALL;
			} else if (persistId == TRANSFER_MEDIUM.persistId) {
				return TRANSFER_MEDIUM;
			} else if (persistId == TRANSFER_LARGE.persistId) {
				return TRANSFER_LARGE;
			} else if (persistId == TREASURE_SMALL.persistId) {
				return TREASURE_SMALL;
			} else if (persistId == TREASURE_MEDIUM.persistId) {
				return TREASURE_MEDIUM;
			} else if (persistId == TREASURE_LARGE.persistId) {
				return TREASURE_LARGE;
			} else if (persistId == TREASURE_EASTER.persistId) {
				return TREASURE_EASTER;
			} else if (persistId == EXPLORE_SMALL_SHOP.persistId) {
				return EXPLORE_SMALL_SHOP;
			} else if (persistId == EXPLORE_MEDIUM_SHOP.persistId) {
				return EXPLORE_MEDIUM_SHOP;
			} else if (persistId == EXPLORE_LARGE_SHOP.persistId) {
				return EXPLORE_LARGE_SHOP;
			} else if (persistId == ORIENTAL_TRADE.persistId) {
				return ORIENTAL_TRADE;
			} else if (persistId == EXPLORE_SMALL_WHEAT_ONLY.persistId) {
				return EXPLORE_SMALL_WHEAT_ONLY;
			} else if (persistId == TREASURE_XMAS.persistId) {
				return TREASURE_XMAS;
			} else if (persistId == TREASURE_PREMIUM.persistId) {
				return TREASURE_PREMIUM;
			} else if (persistId == TREASURE_MONUMENT.persistId) {
				return TREASURE_MONUMENT;
			} else if (persistId == CONSTRUCTION_TRANSFER.persistId) {
				return CONSTRUCTION_TRANSFER;
			} else {
			throw new System.ArgumentException("No TaskType value found for persistId " + persistId);
			}
		}


		/// <summary>
		/// Each constant goes to the index equal to its ordinal, so values()[t.ordinal] is t; a new
		/// constant needs the length raised and its own slot here, as well as a branch in each
		/// lookup.
		/// </summary>
		private static Vector<com.alvoria.anno.task.TaskType> makeEnumValues() {
			Vector<com.alvoria.anno.task.TaskType> values = new Vector<com.alvoria.anno.task.TaskType>(26);
			values[0] = NONE;
			values[1] = STOP;
			values[2] = CHANGE_ISLAND;
			values[3] = PLAYER_TRADE;
			values[4] = EXPLORE_SMALL;
			values[5] = EXPLORE_MEDIUM;
			values[6] = EXPLORE_LARGE;
			values[7] = COLONIZE_SMALL;
			values[8] = COLONIZE_MEDIUM;
			values[9] = COLONIZE_LARGE;
			values[10] = TRANSFER_SMALL;
			values[11] = TRANSFER_MEDIUM;
			values[12] = TRANSFER_LARGE;
			values[13] = TREASURE_SMALL;
			values[14] = TREASURE_MEDIUM;
			values[15] = TREASURE_LARGE;
			values[16] = TREASURE_EASTER;
			values[17] = EXPLORE_SMALL_SHOP;
			values[18] = EXPLORE_MEDIUM_SHOP;
			values[19] = EXPLORE_LARGE_SHOP;
			values[20] = ORIENTAL_TRADE;
			values[21] = EXPLORE_SMALL_WHEAT_ONLY;
			values[22] = TREASURE_XMAS;
			values[23] = TREASURE_PREMIUM;
			values[24] = TREASURE_MONUMENT;
			values[25] = CONSTRUCTION_TRANSFER;
			return values;
		}

		/// <summary>
		/// Returns the bare name, the same string byName accepts, so byName(t.toString()) gives
		/// back t for every constant.
		/// </summary>
		public override string toString() {
			return name;
		}

		public string name {
			get { return _name; }
		}

		public int ordinal {
			get { return _ordinal; }
		}

		public int persistId {
			get { return __persistId; }
		}

		/// <summary>
		/// Reports TaskType itself as the type to serialize under.
		/// </summary>
		public Type serializationType() {
			return typeof(TaskType);
		}

		/// <summary>
		/// Returns the receiver instead of a copy; with only readonly fields the shared instance
		/// behaves like one, and isDuplicated answers false because nothing new was made.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}

		public bool isDuplicated() {
			return false;
		}

		public void writeExternal(IDataOutput output) {}

		public void readExternal(IDataInput input) {}
	} // TaskType
	
} // com.alvoria.anno.task
