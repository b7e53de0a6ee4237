/*
 * Defines a closed set of two lock states, unlocked and locked, as fixed shared instances that
 * each carry a name, an ordinal and a persist id, with a lookup by each. Because the instances are
 * singletons, duplicate returns the same object and isDuplicated always reports false.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.serverstate {
	public class LOCK_TYPE : flash.Object, IExternalizable, Duplicable, VODynamicType {

		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;

		private LOCK_TYPE(string name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}

		public static readonly LOCK_TYPE UNLOCKED = new LOCK_TYPE("UNLOCKED", 0, 0);
		public static readonly LOCK_TYPE LOCKED = new LOCK_TYPE("LOCKED", 1, 1);

		/// <summary>
		/// Declared after both instances because static initializers run in textual order, so
		/// makeEnumValues finds UNLOCKED and LOCKED already built.
		/// </summary>
		private static readonly Vector<LOCK_TYPE> sEnumValues = makeEnumValues();


		/// <summary>
		/// Lookups test each instance in turn; an ordinal matching neither, such as 2, throws
		/// ArgumentException.
		/// </summary>
		public static LOCK_TYPE byOrdinal(int ordinal) {
			if (ordinal==UNLOCKED.ordinal) {
				return LOCK_TYPE.UNLOCKED;
			}
			if (ordinal==LOCKED.ordinal) {
				return LOCK_TYPE.LOCKED;
			}
			throw new ArgumentException("No LOCK_TYPE value found for ordinal " + ordinal);
		}

		/// <summary>
		/// A null name fails at the Equals call with a NullReferenceException rather than the
		/// ArgumentException below.
		/// </summary>
		public static LOCK_TYPE byName(string name) {
			if (name.Equals(UNLOCKED.name)) {
				return LOCK_TYPE.UNLOCKED;
			}
			if (name.Equals(LOCKED.name)) {
				return LOCK_TYPE.LOCKED;
			}
			throw new ArgumentException("No LOCK_TYPE value found for name " + name);
		}

		public static LOCK_TYPE byPersistId(int persistId) {
			if (persistId==UNLOCKED.persistId) {
				return LOCK_TYPE.UNLOCKED;
			}
			if (persistId==LOCKED.persistId) {
				return LOCK_TYPE.LOCKED;
			}
			throw new ArgumentException("No LOCK_TYPE value found for persistId " + persistId);
		}


		private static Vector<LOCK_TYPE> makeEnumValues() {
			Vector<LOCK_TYPE> enumValues = new Vector<LOCK_TYPE>(2);
			enumValues[0] = LOCK_TYPE.UNLOCKED;
			enumValues[1] = LOCK_TYPE.LOCKED;
			return enumValues;
		}

		/// <summary>
		/// Returns the one shared vector, not a copy, with the states in ordinal order.
		/// </summary>
		public static Vector<LOCK_TYPE> values() {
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

		public int persistId {
			get { return __persistId; }
		}


		public Type serializationType() {
			return typeof(com.alvoria.anno.serverstate.LOCK_TYPE);
		}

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
