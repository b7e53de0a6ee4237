/*
 * Enum-style type with six fixed instances, each carrying a name, an ordinal (0–5), a persistId
 * (ordinal + 1) and an XML name. Static lookups compare the key against each instance in turn.
 * byOrdinal, byName and byXMLName throw ArgumentException for an unknown key, while byPersistId
 * falls back to MISC_VALUE. Instances are shared, so duplicate returns the same object and the AMF
 * read and write methods carry no data.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.achievement
{
	public class AchievementType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		private readonly string __xMLName;

		/// <summary>
		/// Private, so the six static fields are the only instances.
		/// </summary>
		private AchievementType(string name, int ordinal,
			int persistId, string XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
			__xMLName = XMLName;
		}

		public static readonly AchievementType ACHIEVEMENT = new AchievementType("ACHIEVEMENT", 0,1, "Achievment");
		public static readonly AchievementType QUEST_WON = new AchievementType("QUEST_WON", 1,2, "QuestWon");
		public static readonly AchievementType QUEST_LOST = new AchievementType("QUEST_LOST", 2,3, "QuestLost");
		public static readonly AchievementType UI_VALUE = new AchievementType("UI_VALUE", 3,4, "UI");
		public static readonly AchievementType INTERMEDIATE_LEVEL = new AchievementType("INTERMEDIATE_LEVEL", 4,5, "IntermediateLevel");
		public static readonly AchievementType MISC_VALUE = new AchievementType("MISC_VALUE", 5,6, "Misc");
		
		/// <summary>
		/// Must stay below the six instance fields. Static initializers run in textual order and
		/// makeEnumValues reads those fields, which would still be null if this line came first.
		/// </summary>
		private static readonly flash.Vector<AchievementType> sEnumValues = makeEnumValues();
		public static AchievementType byOrdinal(int ordinal)
		{
			if (ordinal == AchievementType.ACHIEVEMENT.ordinal)
			{
				return AchievementType.ACHIEVEMENT;
			}
			if (ordinal == AchievementType.QUEST_WON.ordinal)
			{
				return AchievementType.QUEST_WON;
			}
			if (ordinal == AchievementType.QUEST_LOST.ordinal)
			{
				return AchievementType.QUEST_LOST;
			}
			if (ordinal == AchievementType.UI_VALUE.ordinal)
			{
				return AchievementType.UI_VALUE;
			}
			if (ordinal == AchievementType.INTERMEDIATE_LEVEL.ordinal)
			{
				return AchievementType.INTERMEDIATE_LEVEL;
			}
			if (ordinal == AchievementType.MISC_VALUE.ordinal)
			{
				return AchievementType.MISC_VALUE;
			}
			throw new System.ArgumentException("No AchievementType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Uses case-sensitive Equals; a null name throws NullReferenceException before any
		/// comparison succeeds.
		/// </summary>
		public static AchievementType byName(string name)
		{
			if (name.Equals(AchievementType.ACHIEVEMENT.name))
			{
				return AchievementType.ACHIEVEMENT;
			}
			if (name.Equals(AchievementType.QUEST_WON.name))
			{
				return AchievementType.QUEST_WON;
			}
			if (name.Equals(AchievementType.QUEST_LOST.name))
			{
				return AchievementType.QUEST_LOST;
			}
			if (name.Equals(AchievementType.UI_VALUE.name))
			{
				return AchievementType.UI_VALUE;
			}
			if (name.Equals(AchievementType.INTERMEDIATE_LEVEL.name))
			{
				return AchievementType.INTERMEDIATE_LEVEL;
			}
			if (name.Equals(AchievementType.MISC_VALUE.name))
			{
				return AchievementType.MISC_VALUE;
			}
			throw new System.ArgumentException("No AchievementType value found for name " + name);
		}				
		
		/// <summary>
		/// Unlike the other lookups, an unknown persistId such as 0 or 7 does not throw but returns
		/// MISC_VALUE.
		/// </summary>
		public static AchievementType byPersistId(int persistId)
		{
			if (persistId == AchievementType.ACHIEVEMENT.persistId)
			{
				return AchievementType.ACHIEVEMENT;
			}
			if (persistId == AchievementType.QUEST_WON.persistId)
			{
				return AchievementType.QUEST_WON;
			}
			if (persistId == AchievementType.QUEST_LOST.persistId)
			{
				return AchievementType.QUEST_LOST;
			}
			if (persistId == AchievementType.UI_VALUE.persistId)
			{
				return AchievementType.UI_VALUE;
			}
			if (persistId == AchievementType.INTERMEDIATE_LEVEL.persistId)
			{
				return AchievementType.INTERMEDIATE_LEVEL;
			}
			if (persistId == AchievementType.MISC_VALUE.persistId)
			{
				return AchievementType.MISC_VALUE;
			}
			
			return AchievementType.MISC_VALUE;			
		}		
		
		public static AchievementType byXMLName(string XMLName)
		{
			if (XMLName.Equals(AchievementType.ACHIEVEMENT.XMLName))
			{
				return AchievementType.ACHIEVEMENT;
			}
			if (XMLName.Equals(AchievementType.QUEST_WON.XMLName))
			{
				return AchievementType.QUEST_WON;
			}
			if (XMLName.Equals(AchievementType.QUEST_LOST.XMLName))
			{
				return AchievementType.QUEST_LOST;
			}
			if (XMLName.Equals(AchievementType.UI_VALUE.XMLName))
			{
				return AchievementType.UI_VALUE;
			}
			if (XMLName.Equals(AchievementType.INTERMEDIATE_LEVEL.XMLName))
			{
				return AchievementType.INTERMEDIATE_LEVEL;
			}
			if (XMLName.Equals(AchievementType.MISC_VALUE.XMLName))
			{
				return AchievementType.MISC_VALUE;
			}
			throw new System.ArgumentException("No AchievementType value found for XMLName " + XMLName);
		}		
		
		private static flash.Vector<AchievementType> makeEnumValues()
		{			
			// Each slot index equals that value's ordinal, so values()[3] is UI_VALUE, the same
			// result as byOrdinal(3).
			flash.Vector<AchievementType> result = new flash.Vector<AchievementType>(6);			
			result[0] = ACHIEVEMENT;			
			result[1] = QUEST_WON;			
			result[2] = QUEST_LOST;			
			result[3] = UI_VALUE;			
			result[4] = INTERMEDIATE_LEVEL;			
			result[5] = MISC_VALUE;					
			return result;			
		}
		/// <summary>
		/// Returns the same shared vector on every call.
		/// </summary>
		public static flash.Vector<AchievementType> values() {
			return sEnumValues;
		}
		
		public override string toString() {
			return name;
		}		
		
		public string name { get { return _name; } }
		public int ordinal { get { return _ordinal; } }
		public int persistId { get {return __persistId; } }
		public string XMLName { get {return __xMLName; } }
		
		#region IExternalizable Member

		public System.Type serializationType()
		{
			return typeof(AchievementType);
		}

		/// <summary>
		/// Instances are shared, so duplicating returns this and isDuplicated reports false.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		/// <summary>
		/// Writing emits nothing, and reading consumes nothing from the stream.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{}

		public void readExternal(IDataInput input)
		{}
		#endregion
	}
}
