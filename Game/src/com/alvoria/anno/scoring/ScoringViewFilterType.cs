/*
 * Lists the three view filters, GUILD, PLAYER and FRIEND, as fixed shared instances of a class
 * with a private constructor, each keeping a name and an ordinal. byOrdinal and byName check each
 * constant in order and raise ArgumentException when nothing matches, while values() returns one
 * vector assembled during static initialization in ordinal order.
 */
namespace com.alvoria.anno.scoring {
    public class ScoringViewFilterType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
	
		private ScoringViewFilterType(string name, int ordinal) {
			_name = name;
			_ordinal = ordinal;
		}
	
		public static readonly ScoringViewFilterType GUILD = new ScoringViewFilterType("GUILD", 0);
		public static readonly ScoringViewFilterType PLAYER = new ScoringViewFilterType("PLAYER", 1);
		public static readonly ScoringViewFilterType FRIEND = new ScoringViewFilterType("FRIEND", 2);
	
		/// <summary>
		/// Kept below the constants because C# runs static field initializers in textual order, so
		/// an earlier position would leave null entries.
		/// </summary>
		private static readonly flash.Vector<ScoringViewFilterType> sEnumValues = makeEnumValues();
	
		public static ScoringViewFilterType byOrdinal(int ordinal) {
			if(ordinal == GUILD.ordinal) {
				return GUILD;
			}
			if(ordinal == PLAYER.ordinal) {
				return PLAYER;
			}
			if(ordinal == FRIEND.ordinal) {
				return FRIEND;
			}
			throw new System.ArgumentException("No ScoringViewFilterType value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Requires a case-sensitive exact match: "FRIEND" returns FRIEND and "friend" throws
		/// ArgumentException. A null name throws NullReferenceException instead.
		/// </summary>
		public static ScoringViewFilterType byName(string name) {
			if(name.Equals(GUILD.name)) {
				return GUILD;
			}
			if(name.Equals(PLAYER.name)) {
				return PLAYER;
			}
			if(name.Equals(FRIEND.name)) {
				return FRIEND;
			}
			throw new System.ArgumentException("No ScoringViewFilterType value found for name " + name);
		}
		private static flash.Vector<ScoringViewFilterType> makeEnumValues() {
			flash.Vector<ScoringViewFilterType> values = new flash.Vector<ScoringViewFilterType>(3);
			values[0] = GUILD;
			values[1] = PLAYER;
			values[2] = FRIEND;
			return values;
		}
		/// <summary>
		/// Gives out the same vector each time, so writing through it affects every caller.
		/// </summary>
		public static flash.Vector<ScoringViewFilterType> values() {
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
			return typeof(ScoringViewFilterType);
		}
		
		/// <summary>
		/// Returns this, keeping one object per filter so that == comparison works.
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
