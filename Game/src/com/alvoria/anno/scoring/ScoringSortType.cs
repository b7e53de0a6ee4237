/*
 * Models a closed set of two sort directions, ASC and DESC, as shared instances of a class with a
 * private constructor, so no other values can be created. Lookups by ordinal or by name scan the
 * constants and throw ArgumentException when nothing matches, and values() returns one vector that
 * is built once during static initialization.
 */
namespace com.alvoria.anno.scoring {
    public class ScoringSortType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
	
		private ScoringSortType(string name, int ordinal) {
			_name = name;
			_ordinal = ordinal;
		}
	
		public static readonly ScoringSortType ASC = new ScoringSortType("ASC", 0);
		public static readonly ScoringSortType DESC = new ScoringSortType("DESC", 1);
	
		/// <summary>
		/// Declared after ASC and DESC on purpose. Static fields initialize in textual order, so
		/// moving this line above them would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<ScoringSortType> sEnumValues = makeEnumValues();
	
		public static ScoringSortType byOrdinal(int ordinal) {
			if(ordinal == ASC.ordinal) {
				return ASC;
			}
			if(ordinal == DESC.ordinal) {
				return DESC;
			}
			throw new System.ArgumentException("No ScoringSortType value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Matches exactly and case-sensitively, so "asc" throws, and a null name fails on the
		/// Equals call.
		/// </summary>
		public static ScoringSortType byName(string name) {
			if(name.Equals(ASC.name)) {
				return ASC;
			}
			if(name.Equals(DESC.name)) {
				return DESC;
			}
			throw new System.ArgumentException("No ScoringSortType value found for name " + name);
		}
		private static flash.Vector<ScoringSortType> makeEnumValues() {
			flash.Vector<ScoringSortType> values = new flash.Vector<ScoringSortType>(2);
			values[0] = ASC;
			values[1] = DESC;
			return values;
		}
		public static flash.Vector<ScoringSortType> values() {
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
	

		public System.Type serializationType() {
			return typeof(ScoringSortType);
		}
		
		/// <summary>
		/// Returning this keeps each constant a single instance, so reference comparison stays
		/// valid.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		public bool isDuplicated() {
			return false;
		}

	// Externalizable

		public void writeExternal(FluorineFx.AMF3.IDataOutput output) {
		}
		
		public void readExternal(FluorineFx.AMF3.IDataInput input) {
		}
	}

}
