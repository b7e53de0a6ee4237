/*
 * Defines the trade roles as a class-based enumeration of five static readonly instances, each
 * with a name, an ordinal and a persistent id, created only inside the class through its private
 * constructor. Lookups by ordinal, name or persistent id check the constants in order and throw
 * ArgumentException on a miss. Instances are shared: duplicate returns the receiver and the AMF3
 * hooks carry no data.
 */
using System;
using flash;
using FluorineFx.AMF3;
using RalroTix;


namespace com.alvoria.anno.trade {
	public class TradeRole: flash.Object, IExternalizable, Duplicable, VODynamicType, System.IEquatable<com.alvoria.anno.trade.TradeRole> {

		/// <summary>
		/// Ordinal and persistent id are equal for all five constants, 0 through 4, so byOrdinal(3)
		/// and byPersistId(3) both return WAIT_FOR_FINISH_OFFER. They remain separate fields, and a
		/// constant added with differing numbers would make the two lookups disagree.
		/// </summary>
		public static readonly com.alvoria.anno.trade.TradeRole NONE = new com.alvoria.anno.trade.TradeRole("NONE", 0, 0);
		public static readonly com.alvoria.anno.trade.TradeRole OFFER = new com.alvoria.anno.trade.TradeRole("OFFER", 1, 1);
		public static readonly com.alvoria.anno.trade.TradeRole REQUEST = new com.alvoria.anno.trade.TradeRole("REQUEST", 2, 2);
		public static readonly com.alvoria.anno.trade.TradeRole WAIT_FOR_FINISH_OFFER = new com.alvoria.anno.trade.TradeRole("WAIT_FOR_FINISH_OFFER", 3, 3);
		public static readonly com.alvoria.anno.trade.TradeRole WAIT_FOR_FINISH_REQUEST = new com.alvoria.anno.trade.TradeRole("WAIT_FOR_FINISH_REQUEST", 4, 4);
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;

		private TradeRole(string name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}


		/// <summary>
		/// Kept below the constants because static initializers run in source order; above them,
		/// the vector would be filled with nulls.
		/// </summary>
		private static readonly Vector<com.alvoria.anno.trade.TradeRole> sEnumValues = makeEnumValues();


		/// <summary>
		/// Equal ordinals mean the same constant; a null argument throws on reading its ordinal.
		/// </summary>
		public bool Equals(com.alvoria.anno.trade.TradeRole other) {
			return other.ordinal == ordinal;
		}

		/// <returns>all possible enumeration values</returns>
		public static Vector<com.alvoria.anno.trade.TradeRole> values() {
			return sEnumValues;
		}

		public static com.alvoria.anno.trade.TradeRole byOrdinal(int ordinal) {
			if (ordinal == NONE.ordinal) {
				return NONE;
			} else if (ordinal == OFFER.ordinal) {
				return OFFER;
			} else if (ordinal == REQUEST.ordinal) {
				return REQUEST;
			} else if (ordinal == WAIT_FOR_FINISH_OFFER.ordinal) {
				return WAIT_FOR_FINISH_OFFER;
			} else if (ordinal == WAIT_FOR_FINISH_REQUEST.ordinal) {
				return WAIT_FOR_FINISH_REQUEST;
			} else {
			throw new System.ArgumentException("No TradeRole value found for ordinal " + ordinal);
			}
		}
		/// <summary>
		/// Uses a case-sensitive exact match: "OFFER" returns OFFER, "offer" throws
		/// ArgumentException, and null throws NullReferenceException.
		/// </summary>
		public static com.alvoria.anno.trade.TradeRole byName(string name) {
			if (name.Equals(NONE.name)) {
				return NONE;
			} else if (name.Equals(OFFER.name)) {
				return OFFER;
			} else if (name.Equals(REQUEST.name)) {
				return REQUEST;
			} else if (name.Equals(WAIT_FOR_FINISH_OFFER.name)) {
				return WAIT_FOR_FINISH_OFFER;
			} else if (name.Equals(WAIT_FOR_FINISH_REQUEST.name)) {
				return WAIT_FOR_FINISH_REQUEST;
			} else {
			throw new System.ArgumentException("No TradeRole value found for name " + name);
			}
		}
		public static com.alvoria.anno.trade.TradeRole byPersistId(int persistId) {
			if (persistId == NONE.persistId) {
				return NONE;
			} else if (persistId == OFFER.persistId) {
				return OFFER;
			} else if (persistId == REQUEST.persistId) {
				return REQUEST;
			} else if (persistId == WAIT_FOR_FINISH_OFFER.persistId) {
				return WAIT_FOR_FINISH_OFFER;
			} else if (persistId == WAIT_FOR_FINISH_REQUEST.persistId) {
				return WAIT_FOR_FINISH_REQUEST;
			} else {
			throw new System.ArgumentException("No TradeRole value found for persistId " + persistId);
			}
		}


		/// <summary>
		/// The index equals the ordinal for each role, so values()[r.ordinal] is r, and the length
		/// 5 must track the number of constants.
		/// </summary>
		private static Vector<com.alvoria.anno.trade.TradeRole> makeEnumValues() {
			Vector<com.alvoria.anno.trade.TradeRole> values = new Vector<com.alvoria.anno.trade.TradeRole>(5);
			values[0] = NONE;
			values[1] = OFFER;
			values[2] = REQUEST;
			values[3] = WAIT_FOR_FINISH_OFFER;
			values[4] = WAIT_FOR_FINISH_REQUEST;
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
			return typeof(TradeRole);
		}

		/// <summary>
		/// Returning the receiver serves as the copy since every field is readonly.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}

		public bool isDuplicated() {
			return false;
		}

		public void writeExternal(IDataOutput output) {}

		public void readExternal(IDataInput input) {}
	} // TradeRole
	
} // com.alvoria.anno.trade
