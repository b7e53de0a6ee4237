/*
 * Models a closed set of three ship availability states as singleton instances. Each instance
 * carries a name, a zero-based ordinal and a separate persist id. Values can be looked up by any
 * of the three keys, and each lookup throws ArgumentException when nothing matches. Because the
 * instances are shared, duplication hands back the same object.
 */
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.ship
{
	public class ShipAvailableness : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;

		private ShipAvailableness(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}

		public static readonly ShipAvailableness AVAIABLE = new ShipAvailableness("AVAIABLE", 0, 1);
		public static readonly ShipAvailableness ON_TASK = new ShipAvailableness("ON_TASK", 1, 2);
		public static readonly ShipAvailableness LOCKED_BY_TRADE = new ShipAvailableness("LOCKED_BY_TRADE", 2, 3);
		/// <summary>
		/// This field must stay below the three instances. C# runs static initializers in textual
		/// order, so declaring it earlier would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<ShipAvailableness> sEnumValues = makeEnumValues();

		public static ShipAvailableness byOrdinal(int ordinal)
		{
			if (ordinal == AVAIABLE.ordinal) return AVAIABLE;
			if (ordinal == ON_TASK.ordinal) return ON_TASK;
			if (ordinal == LOCKED_BY_TRADE.ordinal) return LOCKED_BY_TRADE;
			throw new System.ArgumentException("No ShipAvailableness value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The match is exact and case-sensitive. A null name throws NullReferenceException from
		/// name.Equals, not ArgumentException.
		/// </summary>
		public static ShipAvailableness byName(string name)
		{
			if (name.Equals(AVAIABLE.name)) return AVAIABLE;
			if (name.Equals(ON_TASK.name)) return ON_TASK;
			if (name.Equals(LOCKED_BY_TRADE.name)) return LOCKED_BY_TRADE;
			throw new System.ArgumentException("No ShipAvailableness value found for name " + name);
		}

		/// <summary>
		/// Persist ids run one above the ordinals; for example, ON_TASK has ordinal 1 and persist
		/// id 2. Passing an ordinal here resolves to the wrong value.
		/// </summary>
		public static ShipAvailableness byPersistId(int persistId)
		{
			if (persistId == AVAIABLE.persistId) return AVAIABLE;
			if (persistId == ON_TASK.persistId) return ON_TASK;
			if (persistId == LOCKED_BY_TRADE.persistId) return LOCKED_BY_TRADE;
			throw new System.ArgumentException("No ShipAvailableness value found for persistId " + persistId);
		}

		private static Vector<ShipAvailableness> makeEnumValues()
		{
			Vector<ShipAvailableness> enumValues = new Vector<ShipAvailableness>(3);
			enumValues[0] = AVAIABLE;
			enumValues[1] = ON_TASK;
			enumValues[2] = LOCKED_BY_TRADE;
			return enumValues;
		}

		/** Returns array of possible values for this enum. */
		public static Vector<ShipAvailableness> values()
		{
			// This returns the single shared vector, so any change a caller makes to it is seen by
			// every later caller.
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		/** Returns enum value name. */
		public string name
		{
			get { return _name; }
		}

		/** Returns enum value ordinal. */
		public int ordinal
		{
			get { return _ordinal; }
		}

		/** Returns persist id. */
		public int persistId
		{
			get { return __persistId; }
		}

		public System.Type serializationType()
		{
			return typeof(ShipAvailableness);
		}

		/// <summary>
		/// Each state exists exactly once, so the copy is the instance itself. isDuplicated reports
		/// false accordingly.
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
