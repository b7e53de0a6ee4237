/*
 * Represents a closed choice between two value modifiers, ABSOLUTE and DELTA, each a shared
 * instance made by the private constructor with a name and an ordinal. byOrdinal and byName test
 * the two constants in turn and throw ArgumentException when neither matches, and values() returns
 * a vector built once at class initialization.
 */
namespace com.alvoria.anno.scoring {
    public class ScoringValueModifier : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
	
		private ScoringValueModifier(string name, int ordinal) {
			_name = name;
			_ordinal = ordinal;
		}
	
		public static readonly ScoringValueModifier ABSOLUTE = new ScoringValueModifier("ABSOLUTE", 0);
		public static readonly ScoringValueModifier DELTA = new ScoringValueModifier("DELTA", 1);
	
		/// <summary>
		/// Has to follow ABSOLUTE and DELTA, because static fields initialize top to bottom and
		/// makeEnumValues would otherwise store nulls.
		/// </summary>
		private static readonly flash.Vector<ScoringValueModifier> sEnumValues = makeEnumValues();
	
		public static ScoringValueModifier byOrdinal(int ordinal) {
			if(ordinal == ABSOLUTE.ordinal) {
				return ABSOLUTE;
			}
			if(ordinal == DELTA.ordinal) {
				return DELTA;
			}
			throw new System.ArgumentException("No ScoringValueModifier value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Requires an exact, case-sensitive match: "DELTA" returns DELTA and "Delta" throws. A
		/// null argument throws NullReferenceException on Equals.
		/// </summary>
		public static ScoringValueModifier byName(string name) {
			if(name.Equals(ABSOLUTE.name)) {
				return ABSOLUTE;
			}
			if(name.Equals(DELTA.name)) {
				return DELTA;
			}
			throw new System.ArgumentException("No ScoringValueModifier value found for name " + name);
		}
		private static flash.Vector<ScoringValueModifier> makeEnumValues() {
			flash.Vector<ScoringValueModifier> values = new flash.Vector<ScoringValueModifier>(2);
			values[0] = ABSOLUTE;
			values[1] = DELTA;
			return values;
		}
		public static flash.Vector<ScoringValueModifier> values() {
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
			return typeof(ScoringValueModifier);
		}
		
		/// <summary>
		/// Hands back the same instance, so comparing by reference stays reliable.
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
