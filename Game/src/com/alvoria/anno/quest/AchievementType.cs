/*
 * Models a fixed set of six achievement kinds as a class with a private constructor; each carries
 * a name, a zero-based ordinal, a persistId and an XML name. The by* lookups map each key back to
 * its instance by comparing against every value in turn, and throw ArgumentException for an
 * unknown key. The instances are singletons: duplicate returns the same object and the
 * externalization methods read and write nothing, so a stream must carry a separate key, such as
 * the ordinal BaseAchievementVO writes.
 */
namespace com.alvoria.anno.quest {
	public class AchievementType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
		private readonly string _name;
		
		private readonly int _ordinal;
		
		private readonly int __persistId;
		
		private readonly string __xMLName;
		
		/// <summary>
		/// Private, so the six static fields below are the only instances that can exist.
		/// </summary>
		private AchievementType(string name, int ordinal, int persistId, string XMLName) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
			__xMLName = XMLName;
		}
		
		/// <summary>
		/// Every persistId here is its ordinal plus one; for example, QUEST_LOST has ordinal 2 and
		/// persistId 3. XML names differ from names.
		/// </summary>
		public static readonly AchievementType ACHIEVEMENT = new AchievementType("ACHIEVEMENT", 0, 1, "Achievment");
		
		public static readonly AchievementType QUEST_WON = new AchievementType("QUEST_WON", 1, 2, "QuestWon");
		
		public static readonly AchievementType QUEST_LOST = new AchievementType("QUEST_LOST", 2, 3, "QuestLost");
		
		public static readonly AchievementType UI_VALUE = new AchievementType("UI_VALUE", 3, 4, "UI");
		
		public static readonly AchievementType INTERMEDIATE_LEVEL = new AchievementType("INTERMEDIATE_LEVEL", 4, 5, "IntermediateLevel");
		
		public static readonly AchievementType MISC_VALUE = new AchievementType("MISC_VALUE", 5, 6, "Misc");
		
		/// <summary>
		/// Declared after the six values because static initializers run in textual order; placed
		/// above them, makeEnumValues would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<AchievementType> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// For example, byOrdinal(3) returns UI_VALUE, while byOrdinal(6) throws because ordinals
		/// stop at 5.
		/// </summary>
		public static AchievementType byOrdinal(int ordinal){
			if(ordinal==ACHIEVEMENT.ordinal)
				return ACHIEVEMENT;
			if(ordinal==QUEST_WON.ordinal)
				return QUEST_WON;
			if(ordinal==QUEST_LOST.ordinal)
				return QUEST_LOST;
			if(ordinal==UI_VALUE.ordinal)
				return UI_VALUE;
			if(ordinal==INTERMEDIATE_LEVEL.ordinal)
				return INTERMEDIATE_LEVEL;
			if(ordinal==MISC_VALUE.ordinal)
				return MISC_VALUE;
			throw new System.ArgumentException("No AchievementType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Exact, case-sensitive match on name; passing null throws NullReferenceException from the
		/// Equals call, not ArgumentException.
		/// </summary>
		public static AchievementType byName(string name){
			if(name.Equals(ACHIEVEMENT.name))
				return ACHIEVEMENT;
			if(name.Equals(QUEST_WON.name))
				return QUEST_WON;
			if(name.Equals(QUEST_LOST.name))
				return QUEST_LOST;
			if(name.Equals(UI_VALUE.name))
				return UI_VALUE;
			if(name.Equals(INTERMEDIATE_LEVEL.name))
				return INTERMEDIATE_LEVEL;
			if(name.Equals(MISC_VALUE.name))
				return MISC_VALUE;
			throw new System.ArgumentException("No AchievementType value found for name " + name);
		}
		
		/// <summary>
		/// For example, byPersistId(1) returns ACHIEVEMENT.
		/// </summary>
		public static AchievementType byPersistId(int persistId){
			if(persistId==ACHIEVEMENT.persistId)
				return ACHIEVEMENT;
			if(persistId==QUEST_WON.persistId)
				return QUEST_WON;
			if(persistId==QUEST_LOST.persistId)
				return QUEST_LOST;
			if(persistId==UI_VALUE.persistId)
				return UI_VALUE;
			if(persistId==INTERMEDIATE_LEVEL.persistId)
				return INTERMEDIATE_LEVEL;
			if(persistId==MISC_VALUE.persistId)
				return MISC_VALUE;
			throw new System.ArgumentException("No AchievementType value found for persistId " + persistId);
		}
		
		/// <summary>
		/// Matches the XML name rather than the name, so "UI" finds UI_VALUE but "UI_VALUE" throws.
		/// </summary>
		public static AchievementType byXMLName(string XMLName){
			if(XMLName.Equals(ACHIEVEMENT.XMLName))
				return ACHIEVEMENT;
			if(XMLName.Equals(QUEST_WON.XMLName))
				return QUEST_WON;
			if(XMLName.Equals(QUEST_LOST.XMLName))
				return QUEST_LOST;
			if(XMLName.Equals(UI_VALUE.XMLName))
				return UI_VALUE;
			if(XMLName.Equals(INTERMEDIATE_LEVEL.XMLName))
				return INTERMEDIATE_LEVEL;
			if(XMLName.Equals(MISC_VALUE.XMLName))
				return MISC_VALUE;
			throw new System.ArgumentException("No AchievementType value found for XMLName " + XMLName);
		}
		
		/// <summary>
		/// Each index equals its value's ordinal. Adding a value means updating the size, this list
		/// and every by* method.
		/// </summary>
		private static flash.Vector<AchievementType> makeEnumValues() {
			flash.Vector<AchievementType> sEnumValues = new flash.Vector<AchievementType>(6);
			sEnumValues[0] = ACHIEVEMENT;
			sEnumValues[1] = QUEST_WON;
			sEnumValues[2] = QUEST_LOST;
			sEnumValues[3] = UI_VALUE;
			sEnumValues[4] = INTERMEDIATE_LEVEL;
			sEnumValues[5] = MISC_VALUE;
			
			return sEnumValues;
		}
		
		/// <summary>
		/// Returns the shared vector itself, so a caller that changes it changes what every later
		/// call sees.
		/// </summary>
		public static flash.Vector<AchievementType> values() { // Enum
			return AchievementType.sEnumValues;
		}
		
		public override string toString(){ // Enum
			return name;
		}
		
		public string name { get { // Enum
			return _name; 
		}}
		
		public int ordinal { get { // Enum
			return _ordinal; 
		}}
		
		public int persistId { get { // Enum
			return __persistId; 
		}}
		
		public string XMLName { get { // Enum
			return __xMLName; 
		}}
		public System.Type serializationType() {
			return typeof(AchievementType);
		}
		
		/// <summary>
		/// Returns the same instance, since each value is a singleton and reference identity is its
		/// equality.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		
		public bool isDuplicated() {
			return false;
		}
		
		/// <summary>
		/// Writes nothing; an achievement type in a stream is carried by a separate key instead.
		/// </summary>
		public void writeExternal(FluorineFx.AMF3.IDataOutput output) {
		}
		
		public void readExternal(FluorineFx.AMF3.IDataInput input) {
		}
	} // class AchievementType
} // package com.alvoria.anno.quest
