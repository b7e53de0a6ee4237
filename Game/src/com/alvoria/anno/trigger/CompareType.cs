/*
 * Defines the comparison kinds as a class-based enumeration of nine static readonly instances,
 * each with a name, an ordinal and an XML name string in place of a persistent id. Lookups by
 * ordinal, by name and by XML name test the constants in declaration order and throw
 * ArgumentException on a miss. The name and XML name lookups are case-sensitive and accept
 * different spellings of the same constant. Instances are shared: duplicate returns the receiver
 * and the AMF3 hooks carry nothing.
 */
using System;
using flash;
using FluorineFx.AMF3;
using RalroTix;


namespace com.alvoria.anno.trigger {
	public class CompareType: flash.Object, IExternalizable, Duplicable, VODynamicType, System.IEquatable<com.alvoria.anno.trigger.CompareType> {

		/// <summary>
		/// The XML names are the constant names in lower case, for example "greater_equal" for
		/// GREATER_EQUAL. UNSET is the exception: its XML name "Unset" is capitalized, so
		/// byXMLName("unset") throws.
		/// </summary>
		public static readonly com.alvoria.anno.trigger.CompareType UNSET = new com.alvoria.anno.trigger.CompareType("UNSET", 0, "Unset");
		public static readonly com.alvoria.anno.trigger.CompareType EXACT = new com.alvoria.anno.trigger.CompareType("EXACT", 1, "exact");
		public static readonly com.alvoria.anno.trigger.CompareType CONTAINS = new com.alvoria.anno.trigger.CompareType("CONTAINS", 2, "contains");
		public static readonly com.alvoria.anno.trigger.CompareType LOWER = new com.alvoria.anno.trigger.CompareType("LOWER", 3, "lower");
		public static readonly com.alvoria.anno.trigger.CompareType LOWER_EQUAL = new com.alvoria.anno.trigger.CompareType("LOWER_EQUAL", 4, "lower_equal");
		public static readonly com.alvoria.anno.trigger.CompareType EQUAL = new com.alvoria.anno.trigger.CompareType("EQUAL", 5, "equal");
		public static readonly com.alvoria.anno.trigger.CompareType GREATER_EQUAL = new com.alvoria.anno.trigger.CompareType("GREATER_EQUAL", 6, "greater_equal");
		public static readonly com.alvoria.anno.trigger.CompareType GREATER = new com.alvoria.anno.trigger.CompareType("GREATER", 7, "greater");
		public static readonly com.alvoria.anno.trigger.CompareType UNEQUAL = new com.alvoria.anno.trigger.CompareType("UNEQUAL", 8, "unequal");
		private readonly string _name;
		private readonly int _ordinal;
		/// <summary>
		/// This field holds the third constructor argument, exposed as XMLName; it is the key that
		/// byXMLName matches.
		/// </summary>
		private readonly string __xMLName;

		private CompareType(string name, int ordinal, string XMLName) {
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
		}


		/// <summary>
		/// Must follow the constants, since static initializers run in source order and an earlier
		/// position would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<com.alvoria.anno.trigger.CompareType> sEnumValues = makeEnumValues();


		/// <summary>
		/// Ordinal equality stands for identity because only the nine constants are ever built; a
		/// null argument throws.
		/// </summary>
		public bool Equals(com.alvoria.anno.trigger.CompareType other) {
			return ordinal == other.ordinal;
		}

		/// <returns>all possible enumeration values</returns>
		public static Vector<com.alvoria.anno.trigger.CompareType> values() {
			return sEnumValues;
		}

		public static com.alvoria.anno.trigger.CompareType byOrdinal(int ordinal) {
			if (ordinal == UNSET.ordinal) {
				return UNSET;
			} else if (ordinal == EXACT.ordinal) {
				return EXACT;
			} else if (ordinal == CONTAINS.ordinal) {
				return CONTAINS;
			} else if (ordinal == LOWER.ordinal) {
				return LOWER;
			} else if (ordinal == LOWER_EQUAL.ordinal) {
				return LOWER_EQUAL;
			} else if (ordinal == EQUAL.ordinal) {
				return EQUAL;
			} else if (ordinal == GREATER_EQUAL.ordinal) {
				return GREATER_EQUAL;
			} else if (ordinal == GREATER.ordinal) {
				return GREATER;
			} else if (ordinal == UNEQUAL.ordinal) {
				return UNEQUAL;
			} else {
			throw new System.ArgumentException("No CompareType value found for ordinal " + ordinal);
			}
		}
		/// <summary>
		/// Matches the upper-case constant name only: byName("LOWER_EQUAL") returns LOWER_EQUAL,
		/// while byName("lower_equal") throws because that spelling belongs to byXMLName.
		/// </summary>
		public static com.alvoria.anno.trigger.CompareType byName(string name) {
			if (name.Equals(UNSET.name)) {
				return UNSET;
			} else if (name.Equals(EXACT.name)) {
				return EXACT;
			} else if (name.Equals(CONTAINS.name)) {
				return CONTAINS;
			} else if (name.Equals(LOWER.name)) {
				return LOWER;
			} else if (name.Equals(LOWER_EQUAL.name)) {
				return LOWER_EQUAL;
			} else if (name.Equals(EQUAL.name)) {
				return EQUAL;
			} else if (name.Equals(GREATER_EQUAL.name)) {
				return GREATER_EQUAL;
			} else if (name.Equals(GREATER.name)) {
				return GREATER;
			} else if (name.Equals(UNEQUAL.name)) {
				return UNEQUAL;
			} else {
			throw new System.ArgumentException("No CompareType value found for name " + name);
			}
		}
		/// <summary>
		/// Uses an exact, case-sensitive match against XMLName: "contains" returns CONTAINS,
		/// "CONTAINS" throws, and a null argument throws NullReferenceException at the first
		/// comparison.
		/// </summary>
		public static com.alvoria.anno.trigger.CompareType byXMLName(string XMLName) {
			if (XMLName.Equals(UNSET.XMLName)) {
				return UNSET;
			} else if (XMLName.Equals(EXACT.XMLName)) {
				return EXACT;
			} else if (XMLName.Equals(CONTAINS.XMLName)) {
				return CONTAINS;
			} else if (XMLName.Equals(LOWER.XMLName)) {
				return LOWER;
			} else if (XMLName.Equals(LOWER_EQUAL.XMLName)) {
				return LOWER_EQUAL;
			} else if (XMLName.Equals(EQUAL.XMLName)) {
				return EQUAL;
			} else if (XMLName.Equals(GREATER_EQUAL.XMLName)) {
				return GREATER_EQUAL;
			} else if (XMLName.Equals(GREATER.XMLName)) {
				return GREATER;
			} else if (XMLName.Equals(UNEQUAL.XMLName)) {
				return UNEQUAL;
			} else {
			throw new System.ArgumentException("No CompareType value found for XMLName " + XMLName);
			}
		}


		/// <summary>
		/// Each constant sits at the index equal to its ordinal, 0 to 8, so values()[c.ordinal] is
		/// c.
		/// </summary>
		private static Vector<com.alvoria.anno.trigger.CompareType> makeEnumValues() {
			Vector<com.alvoria.anno.trigger.CompareType> values = new Vector<com.alvoria.anno.trigger.CompareType>(9);
			values[0] = UNSET;
			values[1] = EXACT;
			values[2] = CONTAINS;
			values[3] = LOWER;
			values[4] = LOWER_EQUAL;
			values[5] = EQUAL;
			values[6] = GREATER_EQUAL;
			values[7] = GREATER;
			values[8] = UNEQUAL;
			return values;
		}

		/// <summary>
		/// Returns name, not XMLName, so its output feeds byName but not byXMLName:
		/// EXACT.toString() is "EXACT", which byXMLName rejects.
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

		public string XMLName {
			get { return __xMLName; }
		}

		public Type serializationType() {
			return typeof(CompareType);
		}

		/// <summary>
		/// Every field is readonly, so the receiver is returned in place of a copy.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}

		public bool isDuplicated() {
			return false;
		}

		public void writeExternal(IDataOutput output) {}

		public void readExternal(IDataInput input) {}
	} // CompareType
	
} // com.alvoria.anno.trigger
