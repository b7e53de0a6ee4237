/*
 * Lists thirty ValueType singletons, each with only a name and an ordinal from 0 to 29, and
 * resolves either key back to its instance by comparing against the constants one after another,
 * throwing ArgumentException if none matches. values() returns a single vector built during static
 * initialization with each value at the index of its ordinal. duplicate() returns the instance
 * itself, so every holder shares the one object and identity checks stay valid.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
	/// <summary>
	/// Inside this namespace the name ValueType binds to this class rather than System.ValueType,
	/// even with using System in scope, so code here that wants the runtime type must write
	/// System.ValueType in full.
	/// </summary>
	public class ValueType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Both fields are fixed at construction; unlike ItemUsage there is no bitmask or
		/// persistId, so the ordinal is the only numeric key.
		/// </summary>
		private readonly string _name;
		private readonly int _ordinal;
		
		/// <summary>
		/// Private, so no code outside this class can create further instances beyond the constants
		/// below.
		/// </summary>
		private ValueType(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}
		
		/// <summary>
		/// The first constant takes ordinal 0 and each following one takes the next integer, with
		/// no gaps up to ATTRACTION_AREA at 29.
		/// </summary>
		public static readonly ValueType BOOLEAN = new ValueType("BOOLEAN", 0);
		
		public static readonly ValueType SHORT = new ValueType("SHORT", 1);
		
		public static readonly ValueType INT = new ValueType("INT", 2);
		
		public static readonly ValueType LONG = new ValueType("LONG", 3);
		
		public static readonly ValueType STRING = new ValueType("STRING", 4);
		
		public static readonly ValueType GOOD = new ValueType("GOOD", 5);
		
		public static readonly ValueType GENERIC_CURRENCY = new ValueType("GENERIC_CURRENCY", 6);
		
		public static readonly ValueType QUEST_POOL = new ValueType("QUEST_POOL", 7);
		
		public static readonly ValueType BUILDING = new ValueType("BUILDING", 8);
		
		public static readonly ValueType ADVENTURE = new ValueType("ADVENTURE", 9);
		
		public static readonly ValueType ISLAND_ACCESS_RIGHT = new ValueType("ISLAND_ACCESS_RIGHT", 10);
		
		public static readonly ValueType ISLAND_PROPERTY = new ValueType("ISLAND_PROPERTY", 11);
		
		public static readonly ValueType ISLAND_GENERATION_TABLE = new ValueType("ISLAND_GENERATION_TABLE", 12);
		
		public static readonly ValueType ISLAND_PATCH = new ValueType("ISLAND_PATCH", 13);
		
		public static readonly ValueType CITIZEN = new ValueType("CITIZEN", 14);
		
		public static readonly ValueType MODIFIER_TARGET = new ValueType("MODIFIER_TARGET", 15);
		
		public static readonly ValueType MODIFIER_NUMBER = new ValueType("MODIFIER_NUMBER", 16);
		
		public static readonly ValueType MODIFIER_STRING = new ValueType("MODIFIER_STRING", 17);
		
		public static readonly ValueType DEPOSIT_TYPE = new ValueType("DEPOSIT_TYPE", 18);
		
		/// <summary>
		/// A different type from ItemUsage.LOOTTABLE: this one has ordinal 19, the other ordinal 3,
		/// and they are separate objects of separate classes.
		/// </summary>
		public static readonly ValueType LOOTTABLE = new ValueType("LOOTTABLE", 19);
		
		public static readonly ValueType NPC = new ValueType("NPC", 20);
		
		public static readonly ValueType ACHIEVEMENT_TYPE = new ValueType("ACHIEVEMENT_TYPE", 21);
		
		public static readonly ValueType SHIP = new ValueType("SHIP", 22);
		
		public static readonly ValueType SHIP_TASK = new ValueType("SHIP_TASK", 23);
		
		public static readonly ValueType SHIP_ITEM_TYPE = new ValueType("SHIP_ITEM_TYPE", 24);
		
		public static readonly ValueType PRODUCTION = new ValueType("PRODUCTION", 25);
		
		public static readonly ValueType ITEM_DEFINITION = new ValueType("ITEM_DEFINITION", 26);
		
		public static readonly ValueType LIMITED_ITEM_DEFINITION = new ValueType("LIMITED_ITEM_DEFINITION", 27);
		
		public static readonly ValueType FERTILITY = new ValueType("FERTILITY", 28);
		
		public static readonly ValueType ATTRACTION_AREA = new ValueType("ATTRACTION_AREA", 29);
		

		
		/// <summary>
		/// Kept after all thirty constants because static initializers run top to bottom; moved
		/// above them, the vector would be filled with null references.
		/// </summary>
		private static readonly flash.Vector<ValueType> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Linear scan costs up to thirty comparisons: ordinal 29 reaches ATTRACTION_AREA last, and
		/// 30 or a negative value falls through to the ArgumentException.
		/// </summary>
		public static ValueType byOrdinal(int ordinal)
		{
			if (ordinal == BOOLEAN.ordinal) return BOOLEAN;
			if (ordinal == SHORT.ordinal) return SHORT;
			if (ordinal == INT.ordinal) return INT;
			if (ordinal == LONG.ordinal) return LONG;
			if (ordinal == STRING.ordinal) return STRING;
			if (ordinal == GOOD.ordinal) return GOOD;
			if (ordinal == GENERIC_CURRENCY.ordinal) return GENERIC_CURRENCY;
			if (ordinal == QUEST_POOL.ordinal) return QUEST_POOL;
			if (ordinal == BUILDING.ordinal) return BUILDING;
			if (ordinal == ADVENTURE.ordinal) return ADVENTURE;
			if (ordinal == ISLAND_ACCESS_RIGHT.ordinal) return ISLAND_ACCESS_RIGHT;
			if (ordinal == ISLAND_PROPERTY.ordinal) return ISLAND_PROPERTY;
			if (ordinal == ISLAND_GENERATION_TABLE.ordinal) return ISLAND_GENERATION_TABLE;
			if (ordinal == ISLAND_PATCH.ordinal) return ISLAND_PATCH;
			if (ordinal == CITIZEN.ordinal) return CITIZEN;
			if (ordinal == MODIFIER_TARGET.ordinal) return MODIFIER_TARGET;
			if (ordinal == MODIFIER_NUMBER.ordinal) return MODIFIER_NUMBER;
			if (ordinal == MODIFIER_STRING.ordinal) return MODIFIER_STRING;
			if (ordinal == DEPOSIT_TYPE.ordinal) return DEPOSIT_TYPE;
			if (ordinal == LOOTTABLE.ordinal) return LOOTTABLE;
			if (ordinal == NPC.ordinal) return NPC;
			if (ordinal == ACHIEVEMENT_TYPE.ordinal) return ACHIEVEMENT_TYPE;
			if (ordinal == SHIP.ordinal) return SHIP;
			if (ordinal == SHIP_TASK.ordinal) return SHIP_TASK;
			if (ordinal == SHIP_ITEM_TYPE.ordinal) return SHIP_ITEM_TYPE;
			if (ordinal == PRODUCTION.ordinal) return PRODUCTION;
			if (ordinal == ITEM_DEFINITION.ordinal) return ITEM_DEFINITION;
			if (ordinal == LIMITED_ITEM_DEFINITION.ordinal) return LIMITED_ITEM_DEFINITION;
			if (ordinal == FERTILITY.ordinal) return FERTILITY;
			if (ordinal == ATTRACTION_AREA.ordinal) return ATTRACTION_AREA;
			throw new System.ArgumentException("No ValueType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Uses string.Equals, an ordinal case-sensitive match: "INT" returns INT, "int" or " INT"
		/// throws ArgumentException, and a null name throws NullReferenceException at the first
		/// comparison.
		/// </summary>
		public static ValueType byName(string name)
		{
			if (name.Equals(BOOLEAN.name)) return BOOLEAN;
			if (name.Equals(SHORT.name)) return SHORT;
			if (name.Equals(INT.name)) return INT;
			if (name.Equals(LONG.name)) return LONG;
			if (name.Equals(STRING.name)) return STRING;
			if (name.Equals(GOOD.name)) return GOOD;
			if (name.Equals(GENERIC_CURRENCY.name)) return GENERIC_CURRENCY;
			if (name.Equals(QUEST_POOL.name)) return QUEST_POOL;
			if (name.Equals(BUILDING.name)) return BUILDING;
			if (name.Equals(ADVENTURE.name)) return ADVENTURE;
			if (name.Equals(ISLAND_ACCESS_RIGHT.name)) return ISLAND_ACCESS_RIGHT;
			if (name.Equals(ISLAND_PROPERTY.name)) return ISLAND_PROPERTY;
			if (name.Equals(ISLAND_GENERATION_TABLE.name)) return ISLAND_GENERATION_TABLE;
			if (name.Equals(ISLAND_PATCH.name)) return ISLAND_PATCH;
			if (name.Equals(CITIZEN.name)) return CITIZEN;
			if (name.Equals(MODIFIER_TARGET.name)) return MODIFIER_TARGET;
			if (name.Equals(MODIFIER_NUMBER.name)) return MODIFIER_NUMBER;
			if (name.Equals(MODIFIER_STRING.name)) return MODIFIER_STRING;
			if (name.Equals(DEPOSIT_TYPE.name)) return DEPOSIT_TYPE;
			if (name.Equals(LOOTTABLE.name)) return LOOTTABLE;
			if (name.Equals(NPC.name)) return NPC;
			if (name.Equals(ACHIEVEMENT_TYPE.name)) return ACHIEVEMENT_TYPE;
			if (name.Equals(SHIP.name)) return SHIP;
			if (name.Equals(SHIP_TASK.name)) return SHIP_TASK;
			if (name.Equals(SHIP_ITEM_TYPE.name)) return SHIP_ITEM_TYPE;
			if (name.Equals(PRODUCTION.name)) return PRODUCTION;
			if (name.Equals(ITEM_DEFINITION.name)) return ITEM_DEFINITION;
			if (name.Equals(LIMITED_ITEM_DEFINITION.name)) return LIMITED_ITEM_DEFINITION;
			if (name.Equals(FERTILITY.name)) return FERTILITY;
			if (name.Equals(ATTRACTION_AREA.name)) return ATTRACTION_AREA;
			throw new System.ArgumentException("No ValueType value found for name " + name);
		}
		
		private static flash.Vector<ValueType> makeEnumValues()
		{
			// Size 30 equals the constant count, and each index below equals the ordinal given in
			// that value's constructor, e.g. slot 19 holds LOOTTABLE.
			flash.Vector<ValueType> result = new flash.Vector<ValueType>(30);
			result[0] = BOOLEAN;
			result[1] = SHORT;
			result[2] = INT;
			result[3] = LONG;
			result[4] = STRING;
			result[5] = GOOD;
			result[6] = GENERIC_CURRENCY;
			result[7] = QUEST_POOL;
			result[8] = BUILDING;
			result[9] = ADVENTURE;
			result[10] = ISLAND_ACCESS_RIGHT;
			result[11] = ISLAND_PROPERTY;
			result[12] = ISLAND_GENERATION_TABLE;
			result[13] = ISLAND_PATCH;
			result[14] = CITIZEN;
			result[15] = MODIFIER_TARGET;
			result[16] = MODIFIER_NUMBER;
			result[17] = MODIFIER_STRING;
			result[18] = DEPOSIT_TYPE;
			result[19] = LOOTTABLE;
			result[20] = NPC;
			result[21] = ACHIEVEMENT_TYPE;
			result[22] = SHIP;
			result[23] = SHIP_TASK;
			result[24] = SHIP_ITEM_TYPE;
			result[25] = PRODUCTION;
			result[26] = ITEM_DEFINITION;
			result[27] = LIMITED_ITEM_DEFINITION;
			result[28] = FERTILITY;
			result[29] = ATTRACTION_AREA;
			return result;
		}
		
		/// <summary>
		/// Returns the same vector object on every call rather than a fresh copy.
		/// </summary>
		public static flash.Vector<ValueType> values()
		{
			return sEnumValues;
		}
		
		/// <summary>
		/// Gives the constant's name, e.g. "SHIP_TASK", so the string form and byName round-trip.
		/// </summary>
		public override string toString()
		{
			return name;
		}
		
		/// <summary>
		/// The same text passed to the constructor, identical to the constant's field name, which
		/// byName matches exactly.
		/// </summary>
		public string name
		{
			get { return _name; }
		}
		
		/// <summary>
		/// Matches the index in values() and the key accepted by byOrdinal, e.g. GOOD gives 5.
		/// </summary>
		public int ordinal
		{
			get { return _ordinal; }
		}
		
		/// <summary>
		/// Reports this class as the type to serialize under, regardless of which constant the
		/// instance is.
		/// </summary>
		public Type serializationType()
		{
			return typeof(ValueType);
		}
		
		/// <summary>
		/// A copy would break identity with the constants, so the instance itself is returned;
		/// isDuplicated below therefore always reports false.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		
		public bool isDuplicated()
		{
			return false;
		}
		
		public void writeExternal(IDataOutput output)
		{
		}
		
		public void readExternal(IDataInput input)
		{
		}
	}
}
