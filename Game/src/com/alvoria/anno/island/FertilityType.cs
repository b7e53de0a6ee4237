/*
 * Models a fixed set of nine fertility kinds as an enum-like class with private construction. Each
 * instance carries a name, an ordinal from 0 to 8, a persistId one higher than the ordinal, and an
 * XMLName equal to the name; the lookup methods find an instance by any of these keys and throw
 * ArgumentException when none matches. values returns the instances in ordinal order, and
 * duplicate hands back the same object, so each kind exists once and comparisons can rely on
 * reference identity.
 */
namespace com.alvoria.anno.island {

	using FluorineFx.AMF3;
	using RalroTix;
	
	public class FertilityType : flash.Object, IExternalizable, Duplicable, VODynamicType {
				
		public static readonly FertilityType Apples = new FertilityType("Apples", 0, 1, "Apples");
		public static readonly FertilityType Hemp = new FertilityType("Hemp", 1, 2, "Hemp");
		public static readonly FertilityType Wheat = new FertilityType("Wheat", 2, 3, "Wheat");
		public static readonly FertilityType Herbs = new FertilityType("Herbs", 3, 4, "Herbs");
		public static readonly FertilityType Grapes = new FertilityType("Grapes", 4, 5, "Grapes");
		public static readonly FertilityType Beeswax = new FertilityType("Beeswax", 5, 6, "Beeswax");
		public static readonly FertilityType Forest01 = new FertilityType("Forest01", 6, 7, "Forest01");
		public static readonly FertilityType Forest02 = new FertilityType("Forest02", 7, 8, "Forest02");
		public static readonly FertilityType Pumpkins = new FertilityType("Pumpkins", 8, 9, "Pumpkins");
		
		/// <summary>
		/// Must stay below the nine instance fields: static initializers run in textual order, so
		/// declaring it earlier would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<FertilityType> sEnumValues = makeEnumValues();

		static FertilityType() {
			// Registers a reference-equality comparer for vectors of FertilityType; a static
			// constructor body runs after all static field initializers, so the instances already
			// exist here.
			flash.Vector<FertilityType>.enforceComparer(new ReferenceEquality<FertilityType>());
		}

		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		private readonly string __xMLName;

		/// <summary>
		/// Checks each instance in turn: ordinal 4 returns Grapes, and anything outside 0 to 8,
		/// such as 9 or -1, throws.
		/// </summary>
		public static FertilityType byOrdinal( int ordinal ) {
			if ( ordinal == FertilityType.Apples.ordinal ) {
				return Apples;
			} else if ( ordinal == FertilityType.Hemp.ordinal ) {
				return Hemp;
			} else if ( ordinal == FertilityType.Wheat.ordinal ) {
				return Wheat;
			} else if ( ordinal == FertilityType.Herbs.ordinal ) {
				return Herbs;
			} else if ( ordinal == FertilityType.Grapes.ordinal ) {
				return Grapes;
			} else if ( ordinal == FertilityType.Beeswax.ordinal ) {
				return Beeswax;
			} else if ( ordinal == FertilityType.Forest01.ordinal ) {
				return Forest01;
			} else if ( ordinal == FertilityType.Forest02.ordinal ) {
				return Forest02;
			} else if ( ordinal == FertilityType.Pumpkins.ordinal ) {
				return Pumpkins;
			}
			throw new System.ArgumentException("No FertilityType value found for ordinal " + ordinal );
		}
		
		/// <summary>
		/// Matching is exact and case-sensitive, so "apples" throws; a null name fails on the
		/// Equals call itself with NullReferenceException rather than reaching the
		/// ArgumentException.
		/// </summary>
		public static FertilityType byName( string name ) {
			if ( name.Equals(FertilityType.Apples.name)) {
				return Apples;
			} else if ( name.Equals(FertilityType.Hemp.name)) {
				return Hemp;
			} else if ( name.Equals(FertilityType.Wheat.name)) {
				return Wheat;
			} else if ( name.Equals(FertilityType.Herbs.name)) {
				return Herbs;
			} else if ( name.Equals(FertilityType.Grapes.name)) {
				return Grapes;
			} else if ( name.Equals(FertilityType.Beeswax.name)) {
				return Beeswax;
			} else if ( name.Equals(FertilityType.Forest01.name)) {
				return Forest01;
			} else if ( name.Equals(FertilityType.Forest02.name)) {
				return Forest02;
			} else if ( name.Equals(FertilityType.Pumpkins.name)) {
				return Pumpkins;
			}
			throw new System.ArgumentException("No FertilityType value found for name " + name );
		}
		
		/// <summary>
		/// persistIds run from 1 to 9, so persistId 1 gives Apples and 0 throws, unlike byOrdinal
		/// where 0 gives Apples.
		/// </summary>
		public static FertilityType byPersistId( int persistId ) {
			if ( persistId == FertilityType.Apples.persistId ) {
				return Apples;
			} else if ( persistId == FertilityType.Hemp.persistId ) {
				return Hemp;
			} else if ( persistId == FertilityType.Wheat.persistId ) {
				return Wheat;
			} else if ( persistId == FertilityType.Herbs.persistId ) {
				return Herbs;
			} else if ( persistId == FertilityType.Grapes.persistId ) {
				return Grapes;
			} else if ( persistId == FertilityType.Beeswax.persistId ) {
				return Beeswax;
			} else if ( persistId == FertilityType.Forest01.persistId ) {
				return Forest01;
			} else if ( persistId == FertilityType.Forest02.persistId ) {
				return Forest02;
			} else if ( persistId == FertilityType.Pumpkins.persistId ) {
				return Pumpkins;
			}
			throw new System.ArgumentException("No FertilityType value found for persistId " + persistId );
		}
		
		/// <summary>
		/// XMLName equals name for every instance, so this finds the same instance byName would for
		/// the same string.
		/// </summary>
		public static FertilityType byXMLName( string XMLName ) {
			if ( XMLName.Equals(FertilityType.Apples.XMLName)) {
				return Apples;
			} else if ( XMLName.Equals(FertilityType.Hemp.XMLName)) {
				return Hemp;
			} else if ( XMLName.Equals(FertilityType.Wheat.XMLName)) {
				return Wheat;
			} else if ( XMLName.Equals(FertilityType.Herbs.XMLName)) {
				return Herbs;
			} else if ( XMLName.Equals(FertilityType.Grapes.XMLName)) {
				return Grapes;
			} else if ( XMLName.Equals(FertilityType.Beeswax.XMLName)) {
				return Beeswax;
			} else if ( XMLName.Equals(FertilityType.Forest01.XMLName)) {
				return Forest01;
			} else if ( XMLName.Equals(FertilityType.Forest02.XMLName)) {
				return Forest02;
			} else if ( XMLName.Equals(FertilityType.Pumpkins.XMLName)) {
				return Pumpkins;
			}
			throw new System.ArgumentException("No FertilityType value found for XMLName " + XMLName );
		}
		
		private static flash.Vector<FertilityType> makeEnumValues() {
			// Each instance sits at the index equal to its ordinal, so values()[o] is the same
			// object byOrdinal(o) returns.
			flash.Vector<FertilityType> enumValues = new flash.Vector<FertilityType>(9);
			
			enumValues[0] = Apples;
			enumValues[1] = Hemp;
			enumValues[2] = Wheat;
			enumValues[3] = Herbs;
			enumValues[4] = Grapes;
			enumValues[5] = Beeswax;
			enumValues[6] = Forest01;
			enumValues[7] = Forest02;
			enumValues[8] = Pumpkins;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the same shared vector on every call, not a copy.
		/// </summary>
		public static flash.Vector<FertilityType> values() {
			return sEnumValues;
		}
		
		private FertilityType(string name, int ordinal, int persistId, string XMLName) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
			__xMLName = XMLName;
		}
		
		public override string toString() {
				return name;
		}
			
		public string name {
			get {
				return _name;
			}
		}
		
		public int ordinal {
			get {
				return _ordinal;
			}
		}
		
		public int persistId {
			get {
				return __persistId;
			}
		}
			
		public string XMLName {
			get {
				return __xMLName;
			}
		}
			
		public System.Type serializationType() {
			return typeof(FertilityType);
		}
		
		/// <summary>
		/// Returns this instead of a copy, keeping a single instance per kind.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		
		/// <summary>
		/// Always false, matching duplicate returning the instance itself.
		/// </summary>
		public bool isDuplicated() {
			return false;
		}
			
		public void writeExternal(IDataOutput output) {
		}
			
		public void readExternal(IDataInput input) {
		}
	}
}
