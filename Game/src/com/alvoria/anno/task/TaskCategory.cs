/*
 * Defines the task categories as a class-based enumeration: eight static readonly instances, each
 * with a name, an ordinal and a persistent id, created only inside the class through its private
 * constructor. Lookups by ordinal, name or persistent id test the constants in declaration order
 * and throw ArgumentException when none matches. Because every field is readonly, the instances
 * are shared, so duplicate returns the receiver and the AMF3 hooks carry no data.
 */
using System;
using flash;
using FluorineFx.AMF3;
using RalroTix;


namespace com.alvoria.anno.task {
	public class TaskCategory: flash.Object, IExternalizable, Duplicable, VODynamicType, System.IEquatable<com.alvoria.anno.task.TaskCategory> {

		public static readonly com.alvoria.anno.task.TaskCategory NONE = new com.alvoria.anno.task.TaskCategory("NONE", 0, 0);
		public static readonly com.alvoria.anno.task.TaskCategory CHANGE_ISLAND = new com.alvoria.anno.task.TaskCategory("CHANGE_ISLAND", 1, 1);
		public static readonly com.alvoria.anno.task.TaskCategory TRADE = new com.alvoria.anno.task.TaskCategory("TRADE", 2, 2);
		/// <summary>
		/// Persistent id 3 is never assigned, so from here on the persistent id runs one ahead of
		/// the ordinal: EXPLORE is ordinal 3 and persistent id 4, and SHOP is ordinal 7 and
		/// persistent id 8. Passing an ordinal where a persistent id is expected, such as 4 for
		/// COLONIZE, gives back EXPLORE instead.
		/// </summary>
		public static readonly com.alvoria.anno.task.TaskCategory EXPLORE = new com.alvoria.anno.task.TaskCategory("EXPLORE", 3, 4);
		public static readonly com.alvoria.anno.task.TaskCategory COLONIZE = new com.alvoria.anno.task.TaskCategory("COLONIZE", 4, 5);
		public static readonly com.alvoria.anno.task.TaskCategory TRANSFER = new com.alvoria.anno.task.TaskCategory("TRANSFER", 5, 6);
		public static readonly com.alvoria.anno.task.TaskCategory EXPEDITION = new com.alvoria.anno.task.TaskCategory("EXPEDITION", 6, 7);
		public static readonly com.alvoria.anno.task.TaskCategory SHOP = new com.alvoria.anno.task.TaskCategory("SHOP", 7, 8);
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;

		private TaskCategory(string name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}


		/// <summary>
		/// Static initializers run in source order, so this must stay after the constants; moved
		/// above them, makeEnumValues would read them before assignment and store nulls.
		/// </summary>
		private static readonly Vector<com.alvoria.anno.task.TaskCategory> sEnumValues = makeEnumValues();


		/// <summary>
		/// Ordinal equality matches identity because the class builds no instances beyond its
		/// constants; a null argument throws when its ordinal is read.
		/// </summary>
		public bool Equals(com.alvoria.anno.task.TaskCategory other) {
			return ordinal == other.ordinal;
		}

		/// <returns>all possible enumeration values</returns>
		public static Vector<com.alvoria.anno.task.TaskCategory> values() {
			return sEnumValues;
		}

		public static com.alvoria.anno.task.TaskCategory byOrdinal(int ordinal) {
			if (ordinal == NONE.ordinal) {
				return NONE;
			} else if (ordinal == CHANGE_ISLAND.ordinal) {
				return CHANGE_ISLAND;
			} else if (ordinal == TRADE.ordinal) {
				return TRADE;
			} else if (ordinal == EXPLORE.ordinal) {
				return EXPLORE;
			} else if (ordinal == COLONIZE.ordinal) {
				return COLONIZE;
			} else if (ordinal == TRANSFER.ordinal) {
				return TRANSFER;
			} else if (ordinal == EXPEDITION.ordinal) {
				return EXPEDITION;
			} else if (ordinal == SHOP.ordinal) {
				return SHOP;
			} else {
			throw new System.ArgumentException("No TaskCategory value found for ordinal " + ordinal);
			}
		}
		public static com.alvoria.anno.task.TaskCategory byName(string name) {
			if (name.Equals(NONE.name)) {
				return NONE;
			} else if (name.Equals(CHANGE_ISLAND.name)) {
				return CHANGE_ISLAND;
			} else if (name.Equals(TRADE.name)) {
				return TRADE;
			} else if (name.Equals(EXPLORE.name)) {
				return EXPLORE;
			} else if (name.Equals(COLONIZE.name)) {
				return COLONIZE;
			} else if (name.Equals(TRANSFER.name)) {
				return TRANSFER;
			} else if (name.Equals(EXPEDITION.name)) {
				return EXPEDITION;
			} else if (name.Equals(SHOP.name)) {
				return SHOP;
			} else {
			throw new System.ArgumentException("No TaskCategory value found for name " + name);
			}
		}
		/// <summary>
		/// Resolves stored ids rather than positions: byPersistId(8) returns SHOP, while 3,
		/// negatives and anything above 8 throw.
		/// </summary>
		public static com.alvoria.anno.task.TaskCategory byPersistId(int persistId) {
			if (persistId == NONE.persistId) {
				return NONE;
			} else if (persistId == CHANGE_ISLAND.persistId) {
				return CHANGE_ISLAND;
			} else if (persistId == TRADE.persistId) {
				return TRADE;
			} else if (persistId == EXPLORE.persistId) {
				return EXPLORE;
			} else if (persistId == COLONIZE.persistId) {
				return COLONIZE;
			} else if (persistId == TRANSFER.persistId) {
				return TRANSFER;
			} else if (persistId == EXPEDITION.persistId) {
				return EXPEDITION;
			} else if (persistId == SHOP.persistId) {
				return SHOP;
			} else {
			throw new System.ArgumentException("No TaskCategory value found for persistId " + persistId);
			}
		}


		/// <summary>
		/// Each constant goes to the index equal to its ordinal, so values()[c.ordinal] is c; a new
		/// constant needs the length raised, a slot here and a branch in each lookup.
		/// </summary>
		private static Vector<com.alvoria.anno.task.TaskCategory> makeEnumValues() {
			Vector<com.alvoria.anno.task.TaskCategory> values = new Vector<com.alvoria.anno.task.TaskCategory>(8);
			values[0] = NONE;
			values[1] = CHANGE_ISLAND;
			values[2] = TRADE;
			values[3] = EXPLORE;
			values[4] = COLONIZE;
			values[5] = TRANSFER;
			values[6] = EXPEDITION;
			values[7] = SHOP;
			return values;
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

		public int persistId {
			get { return __persistId; }
		}

		public Type serializationType() {
			return typeof(TaskCategory);
		}

		/// <summary>
		/// With only readonly fields, the shared instance serves as its own copy, and isDuplicated
		/// answers false because nothing new is made.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}

		public bool isDuplicated() {
			return false;
		}

		public void writeExternal(IDataOutput output) {}

		public void readExternal(IDataInput input) {}
	} // TaskCategory
	
} // com.alvoria.anno.task
