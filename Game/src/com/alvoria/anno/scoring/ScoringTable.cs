/*
 * Defines the fixed set of 25 scoring table identifiers as shared instances of a class with a
 * private constructor, each carrying a name, an ordinal and a persistId. Three static lookups,
 * byOrdinal, byName and byPersistId, walk the constants in declaration order, return the first
 * match, and throw ArgumentException when none matches. values() returns one vector filled once
 * during static initialization, where position n holds the constant whose ordinal is n. Adding a
 * constant means changing the declarations, the vector size, makeEnumValues and all three lookups,
 * because none of them is derived from the others.
 */
namespace com.alvoria.anno.scoring {
    public class ScoringTable : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		/// <summary>
		/// The persistId is kept apart from the ordinal. For every constant declared below the two
		/// numbers are equal, but byPersistId reads only this field, so they could diverge without
		/// affecting the ordinal lookup.
		/// </summary>
		private readonly int __persistId;
	
		/// <summary>
		/// Private, so the constants below are the only instances that can exist, and callers
		/// obtain them through the static fields or the lookups.
		/// </summary>
		private ScoringTable(string name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
	
		/// <summary>
		/// Each constant passes the same number as ordinal and persistId, running from 0 to 24
		/// without gaps in declaration order.
		/// </summary>
		public static readonly ScoringTable TEST = new ScoringTable("TEST", 0, 0);
		public static readonly ScoringTable EGG_HUNTER = new ScoringTable("EGG_HUNTER", 1, 1);
		public static readonly ScoringTable PLANKS = new ScoringTable("PLANKS", 2, 2);
		public static readonly ScoringTable LOCAL_TEST = new ScoringTable("LOCAL_TEST", 3, 3);
		public static readonly ScoringTable AGG_LOCAL_TEST = new ScoringTable("AGG_LOCAL_TEST", 4, 4);
		public static readonly ScoringTable EASTERXP = new ScoringTable("EASTERXP", 5, 5);
		public static readonly ScoringTable EASTERXP_AGG = new ScoringTable("EASTERXP_AGG", 6, 6);
		public static readonly ScoringTable EASTERWALLY = new ScoringTable("EASTERWALLY", 7, 7);
		public static readonly ScoringTable EASTERWALLY_AGG = new ScoringTable("EASTERWALLY_AGG", 8, 8);
		public static readonly ScoringTable EASTERBUFF = new ScoringTable("EASTERBUFF", 9, 9);
		public static readonly ScoringTable EASTERBUFF_AGG = new ScoringTable("EASTERBUFF_AGG", 10, 10);
		public static readonly ScoringTable INHABITANTS_SUM = new ScoringTable("INHABITANTS_SUM", 11, 11);
		public static readonly ScoringTable INHABITANTS_SUM_AGG = new ScoringTable("INHABITANTS_SUM_AGG", 12, 12);
		public static readonly ScoringTable WALLYS_CLICKED = new ScoringTable("WALLYS_CLICKED", 13, 13);
		public static readonly ScoringTable WALLYS_CLICKED_AGG = new ScoringTable("WALLYS_CLICKED_AGG", 14, 14);
		public static readonly ScoringTable TREASUREHUNT = new ScoringTable("TREASUREHUNT", 15, 15);
		public static readonly ScoringTable TREASUREHUNT_AGG = new ScoringTable("TREASUREHUNT_AGG", 16, 16);
		public static readonly ScoringTable BUFFS_RECEIVED = new ScoringTable("BUFFS_RECEIVED", 17, 17);
		public static readonly ScoringTable BUFFS_RECEIVED_AGG = new ScoringTable("BUFFS_RECEIVED_AGG", 18, 18);
		public static readonly ScoringTable KNOWLEDGEPOINTS = new ScoringTable("KNOWLEDGEPOINTS", 19, 19);
		public static readonly ScoringTable KNOWLEDGEPOINTS_AGG = new ScoringTable("KNOWLEDGEPOINTS_AGG", 20, 20);
		public static readonly ScoringTable BUILDINGS_SUM = new ScoringTable("BUILDINGS_SUM", 21, 21);
		public static readonly ScoringTable BUILDINGS_SUM_AGG = new ScoringTable("BUILDINGS_SUM_AGG", 22, 22);
		public static readonly ScoringTable SOCCERXP = new ScoringTable("SOCCERXP", 23, 23);
		public static readonly ScoringTable SOCCERXP_AGG = new ScoringTable("SOCCERXP_AGG", 24, 24);
	
		/// <summary>
		/// Must stay below every constant. Static fields initialize in textual order, and if this
		/// ran first, makeEnumValues would store nulls for the constants not yet created.
		/// </summary>
		private static readonly flash.Vector<ScoringTable> sEnumValues = makeEnumValues();
	
		/// <summary>
		/// Compares against each constant in declaration order. For example, byOrdinal(13) fails
		/// the checks for ordinals 0 to 12 and returns WALLYS_CLICKED on the fourteenth comparison.
		/// If two constants ever shared an ordinal, the earlier one would win.
		/// </summary>
		public static ScoringTable byOrdinal(int ordinal) {
			if(ordinal == TEST.ordinal) {
				return TEST;
			}
			if(ordinal == EGG_HUNTER.ordinal) {
				return EGG_HUNTER;
			}
			if(ordinal == PLANKS.ordinal) {
				return PLANKS;
			}
			if(ordinal == LOCAL_TEST.ordinal) {
				return LOCAL_TEST;
			}
			if(ordinal == AGG_LOCAL_TEST.ordinal) {
				return AGG_LOCAL_TEST;
			}
			if(ordinal == EASTERXP.ordinal) {
				return EASTERXP;
			}
			if(ordinal == EASTERXP_AGG.ordinal) {
				return EASTERXP_AGG;
			}
			if(ordinal == EASTERWALLY.ordinal) {
				return EASTERWALLY;
			}
			if(ordinal == EASTERWALLY_AGG.ordinal) {
				return EASTERWALLY_AGG;
			}
			if(ordinal == EASTERBUFF.ordinal) {
				return EASTERBUFF;
			}
			if(ordinal == EASTERBUFF_AGG.ordinal) {
				return EASTERBUFF_AGG;
			}
			if(ordinal == INHABITANTS_SUM.ordinal) {
				return INHABITANTS_SUM;
			}
			if(ordinal == INHABITANTS_SUM_AGG.ordinal) {
				return INHABITANTS_SUM_AGG;
			}
			if(ordinal == WALLYS_CLICKED.ordinal) {
				return WALLYS_CLICKED;
			}
			if(ordinal == WALLYS_CLICKED_AGG.ordinal) {
				return WALLYS_CLICKED_AGG;
			}
			if(ordinal == TREASUREHUNT.ordinal) {
				return TREASUREHUNT;
			}
			if(ordinal == TREASUREHUNT_AGG.ordinal) {
				return TREASUREHUNT_AGG;
			}
			if(ordinal == BUFFS_RECEIVED.ordinal) {
				return BUFFS_RECEIVED;
			}
			if(ordinal == BUFFS_RECEIVED_AGG.ordinal) {
				return BUFFS_RECEIVED_AGG;
			}
			if(ordinal == KNOWLEDGEPOINTS.ordinal) {
				return KNOWLEDGEPOINTS;
			}
			if(ordinal == KNOWLEDGEPOINTS_AGG.ordinal) {
				return KNOWLEDGEPOINTS_AGG;
			}
			if(ordinal == BUILDINGS_SUM.ordinal) {
				return BUILDINGS_SUM;
			}
			if(ordinal == BUILDINGS_SUM_AGG.ordinal) {
				return BUILDINGS_SUM_AGG;
			}
			if(ordinal == SOCCERXP.ordinal) {
				return SOCCERXP;
			}
			if(ordinal == SOCCERXP_AGG.ordinal) {
				return SOCCERXP_AGG;
			}
			// Reached for any value outside 0 to 24, such as -1 or 25, and the message includes
			// the rejected number.
			throw new System.ArgumentException("No ScoringTable value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Uses string.Equals, which is ordinal and case-sensitive: "SOCCERXP" returns SOCCERXP,
		/// while "soccerxp" or " SOCCERXP" falls through to the exception. A null name throws
		/// NullReferenceException at the first Equals call instead of ArgumentException.
		/// </summary>
		public static ScoringTable byName(string name) {
			if(name.Equals(TEST.name)) {
				return TEST;
			}
			if(name.Equals(EGG_HUNTER.name)) {
				return EGG_HUNTER;
			}
			if(name.Equals(PLANKS.name)) {
				return PLANKS;
			}
			if(name.Equals(LOCAL_TEST.name)) {
				return LOCAL_TEST;
			}
			if(name.Equals(AGG_LOCAL_TEST.name)) {
				return AGG_LOCAL_TEST;
			}
			if(name.Equals(EASTERXP.name)) {
				return EASTERXP;
			}
			if(name.Equals(EASTERXP_AGG.name)) {
				return EASTERXP_AGG;
			}
			if(name.Equals(EASTERWALLY.name)) {
				return EASTERWALLY;
			}
			if(name.Equals(EASTERWALLY_AGG.name)) {
				return EASTERWALLY_AGG;
			}
			if(name.Equals(EASTERBUFF.name)) {
				return EASTERBUFF;
			}
			if(name.Equals(EASTERBUFF_AGG.name)) {
				return EASTERBUFF_AGG;
			}
			if(name.Equals(INHABITANTS_SUM.name)) {
				return INHABITANTS_SUM;
			}
			if(name.Equals(INHABITANTS_SUM_AGG.name)) {
				return INHABITANTS_SUM_AGG;
			}
			if(name.Equals(WALLYS_CLICKED.name)) {
				return WALLYS_CLICKED;
			}
			if(name.Equals(WALLYS_CLICKED_AGG.name)) {
				return WALLYS_CLICKED_AGG;
			}
			if(name.Equals(TREASUREHUNT.name)) {
				return TREASUREHUNT;
			}
			if(name.Equals(TREASUREHUNT_AGG.name)) {
				return TREASUREHUNT_AGG;
			}
			if(name.Equals(BUFFS_RECEIVED.name)) {
				return BUFFS_RECEIVED;
			}
			if(name.Equals(BUFFS_RECEIVED_AGG.name)) {
				return BUFFS_RECEIVED_AGG;
			}
			if(name.Equals(KNOWLEDGEPOINTS.name)) {
				return KNOWLEDGEPOINTS;
			}
			if(name.Equals(KNOWLEDGEPOINTS_AGG.name)) {
				return KNOWLEDGEPOINTS_AGG;
			}
			if(name.Equals(BUILDINGS_SUM.name)) {
				return BUILDINGS_SUM;
			}
			if(name.Equals(BUILDINGS_SUM_AGG.name)) {
				return BUILDINGS_SUM_AGG;
			}
			if(name.Equals(SOCCERXP.name)) {
				return SOCCERXP;
			}
			if(name.Equals(SOCCERXP_AGG.name)) {
				return SOCCERXP_AGG;
			}
			throw new System.ArgumentException("No ScoringTable value found for name " + name);
		}
		/// <summary>
		/// Resolves a stored identifier back to its constant by scanning persistId values,
		/// independent of ordinal. With the current numbers, byPersistId(7) returns EASTERWALLY,
		/// the same constant that byOrdinal(7) returns.
		/// </summary>
		public static ScoringTable byPersistId(int persistId) {
			if(persistId == TEST.persistId) {
				return TEST;
			}
			if(persistId == EGG_HUNTER.persistId) {
				return EGG_HUNTER;
			}
			if(persistId == PLANKS.persistId) {
				return PLANKS;
			}
			if(persistId == LOCAL_TEST.persistId) {
				return LOCAL_TEST;
			}
			if(persistId == AGG_LOCAL_TEST.persistId) {
				return AGG_LOCAL_TEST;
			}
			if(persistId == EASTERXP.persistId) {
				return EASTERXP;
			}
			if(persistId == EASTERXP_AGG.persistId) {
				return EASTERXP_AGG;
			}
			if(persistId == EASTERWALLY.persistId) {
				return EASTERWALLY;
			}
			if(persistId == EASTERWALLY_AGG.persistId) {
				return EASTERWALLY_AGG;
			}
			if(persistId == EASTERBUFF.persistId) {
				return EASTERBUFF;
			}
			if(persistId == EASTERBUFF_AGG.persistId) {
				return EASTERBUFF_AGG;
			}
			if(persistId == INHABITANTS_SUM.persistId) {
				return INHABITANTS_SUM;
			}
			if(persistId == INHABITANTS_SUM_AGG.persistId) {
				return INHABITANTS_SUM_AGG;
			}
			if(persistId == WALLYS_CLICKED.persistId) {
				return WALLYS_CLICKED;
			}
			if(persistId == WALLYS_CLICKED_AGG.persistId) {
				return WALLYS_CLICKED_AGG;
			}
			if(persistId == TREASUREHUNT.persistId) {
				return TREASUREHUNT;
			}
			if(persistId == TREASUREHUNT_AGG.persistId) {
				return TREASUREHUNT_AGG;
			}
			if(persistId == BUFFS_RECEIVED.persistId) {
				return BUFFS_RECEIVED;
			}
			if(persistId == BUFFS_RECEIVED_AGG.persistId) {
				return BUFFS_RECEIVED_AGG;
			}
			if(persistId == KNOWLEDGEPOINTS.persistId) {
				return KNOWLEDGEPOINTS;
			}
			if(persistId == KNOWLEDGEPOINTS_AGG.persistId) {
				return KNOWLEDGEPOINTS_AGG;
			}
			if(persistId == BUILDINGS_SUM.persistId) {
				return BUILDINGS_SUM;
			}
			if(persistId == BUILDINGS_SUM_AGG.persistId) {
				return BUILDINGS_SUM_AGG;
			}
			if(persistId == SOCCERXP.persistId) {
				return SOCCERXP;
			}
			if(persistId == SOCCERXP_AGG.persistId) {
				return SOCCERXP_AGG;
			}
			// Any persistId without a matching constant ends here, so stored data carrying an
			// unknown id raises an exception instead of mapping to some default.
			throw new System.ArgumentException("No ScoringTable value found for persistId " + persistId);
		}
		/// <summary>
		/// Builds the vector behind values(). Its length of 25 must equal the number of constants,
		/// and each slot index equals that constant's ordinal, so values()[n] and byOrdinal(n)
		/// agree for n from 0 to 24.
		/// </summary>
		private static flash.Vector<ScoringTable> makeEnumValues() {
			flash.Vector<ScoringTable> values = new flash.Vector<ScoringTable>(25);
			values[0] = TEST;
			values[1] = EGG_HUNTER;
			values[2] = PLANKS;
			values[3] = LOCAL_TEST;
			values[4] = AGG_LOCAL_TEST;
			values[5] = EASTERXP;
			values[6] = EASTERXP_AGG;
			values[7] = EASTERWALLY;
			values[8] = EASTERWALLY_AGG;
			values[9] = EASTERBUFF;
			values[10] = EASTERBUFF_AGG;
			values[11] = INHABITANTS_SUM;
			values[12] = INHABITANTS_SUM_AGG;
			values[13] = WALLYS_CLICKED;
			values[14] = WALLYS_CLICKED_AGG;
			values[15] = TREASUREHUNT;
			values[16] = TREASUREHUNT_AGG;
			values[17] = BUFFS_RECEIVED;
			values[18] = BUFFS_RECEIVED_AGG;
			values[19] = KNOWLEDGEPOINTS;
			values[20] = KNOWLEDGEPOINTS_AGG;
			values[21] = BUILDINGS_SUM;
			values[22] = BUILDINGS_SUM_AGG;
			values[23] = SOCCERXP;
			values[24] = SOCCERXP_AGG;
			return values;
		}
		/// <summary>
		/// Returns the same vector instance on every call rather than a copy, so a write through
		/// the returned vector changes what every later caller sees.
		/// </summary>
		public static flash.Vector<ScoringTable> values() {
			return sEnumValues;
		}
	
		/// <summary>
		/// Yields the constant's name, so the string output matches what byName accepts, and
		/// byName(x.toString()) returns x.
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
	
		/// <summary>
		/// Read by byPersistId. It is distinct from ordinal, which gives the constant's position in
		/// values().
		/// </summary>
		public int persistId {
			get { return __persistId; }
		}
	

		/// <summary>
		/// Reports ScoringTable itself as the type to serialize under.
		/// </summary>
		public System.Type serializationType() {
			return typeof(ScoringTable);
		}
		
		/// <summary>
		/// Returns the instance itself instead of a copy, which keeps each constant unique so
		/// references can be compared with ==.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		/// <summary>
		/// Always false, which is consistent with duplicate never creating a new object.
		/// </summary>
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
