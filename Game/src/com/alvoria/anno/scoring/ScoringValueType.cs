/*
 * Enumerates three value kinds, LONG, TIME and DATE, as the only instances of a class whose
 * constructor is private, each holding a name and an ordinal. Lookups by ordinal or name compare
 * against the constants in order and throw ArgumentException on a miss, and values() exposes a
 * vector filled once during static initialization.
 */
namespace com.alvoria.anno.scoring {
    public class ScoringValueType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
	
		private ScoringValueType(string name, int ordinal) {
			_name = name;
			_ordinal = ordinal;
		}
	
		public static readonly ScoringValueType LONG = new ScoringValueType("LONG", 0);
		public static readonly ScoringValueType TIME = new ScoringValueType("TIME", 1);
		public static readonly ScoringValueType DATE = new ScoringValueType("DATE", 2);
	
		/// <summary>
		/// Placed after the three constants because static initializers run in textual order, and
		/// above them the vector would hold nulls.
		/// </summary>
		private static readonly flash.Vector<ScoringValueType> sEnumValues = makeEnumValues();
	
		/// <summary>
		/// For example, byOrdinal(2) fails against LONG (0) and TIME (1) and returns DATE, while
		/// byOrdinal(3) or any negative value throws.
		/// </summary>
		public static ScoringValueType byOrdinal(int ordinal) {
			if(ordinal == LONG.ordinal) {
				return LONG;
			}
			if(ordinal == TIME.ordinal) {
				return TIME;
			}
			if(ordinal == DATE.ordinal) {
				return DATE;
			}
			throw new System.ArgumentException("No ScoringValueType value found for ordinal " + ordinal);
		}
		public static ScoringValueType byName(string name) {
			if(name.Equals(LONG.name)) {
				return LONG;
			}
			if(name.Equals(TIME.name)) {
				return TIME;
			}
			if(name.Equals(DATE.name)) {
				return DATE;
			}
			throw new System.ArgumentException("No ScoringValueType value found for name " + name);
		}
		/// <summary>
		/// The slot index equals the ordinal, so values()[n] is the same constant that byOrdinal(n)
		/// returns. The length of 3 must track the constant count.
		/// </summary>
		private static flash.Vector<ScoringValueType> makeEnumValues() {
			flash.Vector<ScoringValueType> values = new flash.Vector<ScoringValueType>(3);
			values[0] = LONG;
			values[1] = TIME;
			values[2] = DATE;
			return values;
		}
		public static flash.Vector<ScoringValueType> values() {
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
			return typeof(ScoringValueType);
		}
		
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
