/*
 * Defines a closed set of trigger value kinds as a class-based enumeration. Each kind is one
 * shared static instance holding a name and an ordinal from 0 to 25. There are two static lookups,
 * one by ordinal and one by exact name, and each scans the constants in declaration order and
 * throws ArgumentException when nothing matches. The constants are also stored in a static
 * collection indexed by ordinal, which is built once after all of them exist. For duplication and
 * externalization the instances act as singletons: duplicate returns the same object, and the read
 * and write methods handle no bytes.
 */
namespace com.alvoria.anno.trigger
{
	using FluorineFx;
	using FluorineFx.AMF3;
	using flash;


	public class TriggerValueType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Both fields are fixed at construction. The constructor is private, so outside code
		/// cannot call it, and the static fields below are the instances this class creates.
		/// </summary>
		private readonly string _name;
		private readonly int _ordinal;
		
		private TriggerValueType(string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}
		
		/// <summary>
		/// Ordinals run from 0 through 25 without gaps, in declaration order. This is what lets
		/// makeEnumValues store each constant at the index equal to its ordinal. A new constant
		/// needs the next ordinal, a matching line in byOrdinal, byName and makeEnumValues, and a
		/// larger vector size.
		/// </summary>
		public static readonly TriggerValueType INVALID = new TriggerValueType("INVALID", 0);
		public static readonly TriggerValueType NONE = new TriggerValueType("NONE", 1);
		public static readonly TriggerValueType STRING = new TriggerValueType("STRING", 2);
		public static readonly TriggerValueType GOOD = new TriggerValueType("GOOD", 3);
		public static readonly TriggerValueType CITIZEN = new TriggerValueType("CITIZEN", 4);
		public static readonly TriggerValueType INFLUENCE_AREA = new TriggerValueType("INFLUENCE_AREA", 5);
		public static readonly TriggerValueType TASK_PROCESSING = new TriggerValueType("TASK_PROCESSING", 6);
		public static readonly TriggerValueType STREET = new TriggerValueType("STREET", 7);
		public static readonly TriggerValueType SHIP = new TriggerValueType("SHIP", 8);
		public static readonly TriggerValueType INT_VALUE = new TriggerValueType("INT_VALUE", 9);
		public static readonly TriggerValueType TASK_TYPE = new TriggerValueType("TASK_TYPE", 10);
		public static readonly TriggerValueType TASK_CATEGORY = new TriggerValueType("TASK_CATEGORY", 11);
		public static readonly TriggerValueType FERTILITY = new TriggerValueType("FERTILITY", 12);
		public static readonly TriggerValueType ISLAND_SIZE = new TriggerValueType("ISLAND_SIZE", 13);
		public static readonly TriggerValueType SHIP_SIZE = new TriggerValueType("SHIP_SIZE", 14);
		public static readonly TriggerValueType DEPOSIT = new TriggerValueType("DEPOSIT", 15);
		public static readonly TriggerValueType ISLAND_TYPE = new TriggerValueType("ISLAND_TYPE", 16);
		public static readonly TriggerValueType GENERIC_CURRENCY = new TriggerValueType("GENERIC_CURRENCY", 17);
		public static readonly TriggerValueType TASK_CLASS = new TriggerValueType("TASK_CLASS", 18);
		public static readonly TriggerValueType BUILDING_TYPE = new TriggerValueType("BUILDING_TYPE", 19);
		public static readonly TriggerValueType BLOCKING = new TriggerValueType("BLOCKING", 20);
		public static readonly TriggerValueType BUILDING_DEFITNITION = new TriggerValueType("BUILDING_DEFITNITION", 21);
		public static readonly TriggerValueType ITEM_DEFINITION = new TriggerValueType("ITEM_DEFINITION", 22);
		public static readonly TriggerValueType ATTRACTION_AREA = new TriggerValueType("ATTRACTION_AREA", 23);
		public static readonly TriggerValueType PATTERN = new TriggerValueType("PATTERN", 24);
		public static readonly TriggerValueType DATE = new TriggerValueType("DATE", 25);
		
		/// <summary>
		/// Static field initializers run in textual order. Placing this after the constants ensures
		/// makeEnumValues reads them already assigned; if it were moved above them, every slot
		/// would hold null.
		/// </summary>
		private static readonly Vector<TriggerValueType> sEnumValues = makeEnumValues();

		/// <summary>
		/// Tests each constant in turn, so the cost grows with the position of the match. For
		/// example, byOrdinal(9) makes ten comparisons and returns INT_VALUE, while byOrdinal(26)
		/// or byOrdinal(-1) falls through every test and throws.
		/// </summary>
		public static TriggerValueType byOrdinal(int ordinal)
		{
			if (ordinal == INVALID.ordinal) return INVALID;
			if (ordinal == NONE.ordinal) return NONE;
			if (ordinal == STRING.ordinal) return STRING;
			if (ordinal == GOOD.ordinal) return GOOD;
			if (ordinal == CITIZEN.ordinal) return CITIZEN;
			if (ordinal == INFLUENCE_AREA.ordinal) return INFLUENCE_AREA;
			if (ordinal == TASK_PROCESSING.ordinal) return TASK_PROCESSING;
			if (ordinal == STREET.ordinal) return STREET;
			if (ordinal == SHIP.ordinal) return SHIP;
			if (ordinal == INT_VALUE.ordinal) return INT_VALUE;
			if (ordinal == TASK_TYPE.ordinal) return TASK_TYPE;
			if (ordinal == TASK_CATEGORY.ordinal) return TASK_CATEGORY;
			if (ordinal == FERTILITY.ordinal) return FERTILITY;
			if (ordinal == ISLAND_SIZE.ordinal) return ISLAND_SIZE;
			if (ordinal == SHIP_SIZE.ordinal) return SHIP_SIZE;
			if (ordinal == DEPOSIT.ordinal) return DEPOSIT;
			if (ordinal == ISLAND_TYPE.ordinal) return ISLAND_TYPE;
			if (ordinal == GENERIC_CURRENCY.ordinal) return GENERIC_CURRENCY;
			if (ordinal == TASK_CLASS.ordinal) return TASK_CLASS;
			if (ordinal == BUILDING_TYPE.ordinal) return BUILDING_TYPE;
			if (ordinal == BLOCKING.ordinal) return BLOCKING;
			if (ordinal == BUILDING_DEFITNITION.ordinal) return BUILDING_DEFITNITION;
			if (ordinal == ITEM_DEFINITION.ordinal) return ITEM_DEFINITION;
			if (ordinal == ATTRACTION_AREA.ordinal) return ATTRACTION_AREA;
			if (ordinal == PATTERN.ordinal) return PATTERN;
			if (ordinal == DATE.ordinal) return DATE;			
			throw new System.ArgumentException("No TriggerValueType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// string.Equals is ordinal and case-sensitive, so "GOOD" returns GOOD and "good" throws
		/// ArgumentException. Names must match the strings given to the constructor exactly,
		/// including BUILDING_DEFITNITION. A null name throws NullReferenceException at the first
		/// comparison instead.
		/// </summary>
		public static TriggerValueType byName(string name)
		{
			if (name.Equals(INVALID.name)) return INVALID;
			if (name.Equals(NONE.name)) return NONE;
			if (name.Equals(STRING.name)) return STRING;
			if (name.Equals(GOOD.name)) return GOOD;
			if (name.Equals(CITIZEN.name)) return CITIZEN;
			if (name.Equals(INFLUENCE_AREA.name)) return INFLUENCE_AREA;
			if (name.Equals(TASK_PROCESSING.name)) return TASK_PROCESSING;
			if (name.Equals(STREET.name)) return STREET;
			if (name.Equals(SHIP.name)) return SHIP;
			if (name.Equals(INT_VALUE.name)) return INT_VALUE;
			if (name.Equals(TASK_TYPE.name)) return TASK_TYPE;
			if (name.Equals(TASK_CATEGORY.name)) return TASK_CATEGORY;
			if (name.Equals(FERTILITY.name)) return FERTILITY;
			if (name.Equals(ISLAND_SIZE.name)) return ISLAND_SIZE;
			if (name.Equals(SHIP_SIZE.name)) return SHIP_SIZE;
			if (name.Equals(DEPOSIT.name)) return DEPOSIT;
			if (name.Equals(ISLAND_TYPE.name)) return ISLAND_TYPE;
			if (name.Equals(GENERIC_CURRENCY.name)) return GENERIC_CURRENCY;
			if (name.Equals(TASK_CLASS.name)) return TASK_CLASS;
			if (name.Equals(BUILDING_TYPE.name)) return BUILDING_TYPE;
			if (name.Equals(BLOCKING.name)) return BLOCKING;
			if (name.Equals(BUILDING_DEFITNITION.name)) return BUILDING_DEFITNITION;
			if (name.Equals(ITEM_DEFINITION.name)) return ITEM_DEFINITION;
			if (name.Equals(ATTRACTION_AREA.name)) return ATTRACTION_AREA;
			if (name.Equals(PATTERN.name)) return PATTERN;
			if (name.Equals(DATE.name)) return DATE;			
			throw new System.ArgumentException("No TriggerValueType value found for name " + name);
		}

		/// <summary>
		/// Fills a vector sized for 26 entries so that result[i].ordinal equals i for every slot,
		/// which lets callers index values() by ordinal.
		/// </summary>
		private static Vector<TriggerValueType> makeEnumValues()
		{
			Vector<TriggerValueType> result = new Vector<TriggerValueType>(26);
			result[0] = INVALID;
			result[1] = NONE;
			result[2] = STRING;
			result[3] = GOOD;
			result[4] = CITIZEN;
			result[5] = INFLUENCE_AREA;
			result[6] = TASK_PROCESSING;
			result[7] = STREET;
			result[8] = SHIP;
			result[9] = INT_VALUE;
			result[10] = TASK_TYPE;
			result[11] = TASK_CATEGORY;
			result[12] = FERTILITY;
			result[13] = ISLAND_SIZE;
			result[14] = SHIP_SIZE;
			result[15] = DEPOSIT;
			result[16] = ISLAND_TYPE;
			result[17] = GENERIC_CURRENCY;
			result[18] = TASK_CLASS;
			result[19] = BUILDING_TYPE;
			result[20] = BLOCKING;
			result[21] = BUILDING_DEFITNITION;
			result[22] = ITEM_DEFINITION;
			result[23] = ATTRACTION_AREA;
			result[24] = PATTERN;
			result[25] = DATE;			
			return result;
		}

		/// <summary>
		/// Returns the same collection reference on every call, not a copy, so a change made
		/// through it is seen by every later caller.
		/// </summary>
		public static Vector<TriggerValueType> values()
		{
			return sEnumValues;
		}

		/// <summary>
		/// Returns the constant name, which byName maps back to the same instance; for example,
		/// SHIP gives "SHIP".
		/// </summary>
		public override string toString()
		{
			return this.name;			
		}
	
		public string name
		{
			get
			{
				return this._name;
			}
		}
	
		public int ordinal
		{
			get
			{
				return this._ordinal;
			}
		}
		
		// Externalizable and DynamicType.
		
		public System.Type serializationType()
		{
			return typeof(TriggerValueType);
		}
		
		/// <summary>
		/// Handing back the instance itself keeps each kind a single shared object, so reference
		/// comparison between kinds still holds after duplication.
		/// </summary>
		public VODynamicType duplicate()
		{
			// Total abuse!!!
			return this;
		}
		
		/// <summary>
		/// Always false, because duplicate never creates a new object.
		/// </summary>
		public bool isDuplicated()
		{
			return false;
		}
		
		/// <summary>
		/// Writes no bytes, so the instance contributes no fields to the stream.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}
		
		/// <summary>
		/// Reads nothing. The readonly name and ordinal keep the values set when the instance was
		/// created.
		/// </summary>
		public void readExternal(IDataInput input)
		{
		}
	}
}
