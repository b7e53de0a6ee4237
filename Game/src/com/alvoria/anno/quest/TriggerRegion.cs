/*
 * Defines a fixed set of four region constants, each carrying a name, an ordinal and an XML name,
 * in the manner of a Java-style enum. Static lookups map an ordinal, name or XML name back to the
 * shared instance and throw ArgumentException when nothing matches. The values vector lists the
 * constants in ordinal order.
 */
using System;
using com.alvoria.anno;
using FluorineFx.AMF3;
using flash;
using UnityEngine;

namespace com.alvoria.anno.quest {
	public class TriggerRegion
		: flash.Object
		, IExternalizable
		, Duplicable
		, VODynamicType
	{

		/// <summary>
		/// Ordinals 0 to 3 equal the index each constant takes in the values vector, so
		/// byOrdinal(2) and values()[2] both give MAX.
		/// </summary>
		public static readonly com.alvoria.anno.quest.TriggerRegion TOTAL = new com.alvoria.anno.quest.TriggerRegion("TOTAL", 0, "total");
		public static readonly com.alvoria.anno.quest.TriggerRegion ISLE = new com.alvoria.anno.quest.TriggerRegion("ISLE", 1, "isle");
		public static readonly com.alvoria.anno.quest.TriggerRegion MAX = new com.alvoria.anno.quest.TriggerRegion("MAX", 2, "max");
		public static readonly com.alvoria.anno.quest.TriggerRegion LOCATION = new com.alvoria.anno.quest.TriggerRegion("LOCATION", 3, "location");
		

		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;
		
		/// <summary>
		/// Static initializers run in textual order, so placing this after the four constants lets
		/// makeEnumValues see them already built; moving it above them would fill the vector with
		/// nulls.
		/// </summary>
		private static readonly Vector<com.alvoria.anno.quest.TriggerRegion> sEnumValues = makeEnumValues();

		public static com.alvoria.anno.quest.TriggerRegion byOrdinal(int ordinal) {
			if (ordinal == TOTAL.ordinal)
				return TOTAL;
			if (ordinal == ISLE.ordinal)
				return ISLE;
			if (ordinal == MAX.ordinal)
				return MAX;
			if (ordinal == LOCATION.ordinal)
				return LOCATION;
			throw new ArgumentException("No TriggerRegion value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matching is exact and case-sensitive, and a null argument fails on the Equals call
		/// before any ArgumentException is reached.
		/// </summary>
		public static com.alvoria.anno.quest.TriggerRegion byName(string name) {
			if (name.Equals(TOTAL.name))
				return TOTAL;
			if (name.Equals(ISLE.name))
				return ISLE;
			if (name.Equals(MAX.name))
				return MAX;
			if (name.Equals(LOCATION.name))
				return LOCATION;
			throw new ArgumentException("No TriggerRegion value found for name " + name);
		}

		public static com.alvoria.anno.quest.TriggerRegion byXMLName(string XMLName) {
			if (XMLName.Equals(TOTAL.XMLName))
				return TOTAL;
			if (XMLName.Equals(ISLE.XMLName))
				return ISLE;
			if (XMLName.Equals(MAX.XMLName))
				return MAX;
			if (XMLName.Equals(LOCATION.XMLName))
				return LOCATION;
			throw new ArgumentException("No TriggerRegion value found for XMLName " + XMLName);
		}
		
		private TriggerRegion(string name, int ordinal, string XMLName) {
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
		}

		private static Vector<com.alvoria.anno.quest.TriggerRegion> makeEnumValues() {
			Vector<com.alvoria.anno.quest.TriggerRegion> dest = new Vector<com.alvoria.anno.quest.TriggerRegion>(4);
			dest[0] = TOTAL;
			dest[1] = ISLE;
			dest[2] = MAX;
			dest[3] = LOCATION;
			return dest;
		}

		public static Vector<com.alvoria.anno.quest.TriggerRegion> values() {
			return sEnumValues;
		}

		public  override string toString() {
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
		public System.Type serializationType () {
			return typeof(global::com.alvoria.anno.quest.TriggerRegion);
		}
		
		/// <summary>
		/// Each constant is one shared instance, so duplicating hands back the same object and
		/// isDuplicated reports false.
		/// </summary>
		public global::com.alvoria.anno.VODynamicType duplicate () {
			return this;
		}
		
		public bool isDuplicated () {
			return false;
		}
		
		public void writeExternal (global::FluorineFx.AMF3.IDataOutput output) {
			
		}
		
		public void readExternal (global::FluorineFx.AMF3.IDataInput input) {
			
		}
	}
}
