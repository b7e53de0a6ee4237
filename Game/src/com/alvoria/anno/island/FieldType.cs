/*
 * Defines a closed set of eight field kinds as singleton objects, each with a name and an ordinal
 * from 0 to 7. It offers lookups by ordinal and by name, plus a shared list in ordinal order. The
 * constructor is private and duplicate returns the same instance, so each kind exists once and can
 * be compared by reference. Externalization writes and reads nothing, so a holder has to carry the
 * ordinal or name itself and restore the kind with byOrdinal or byName.
 */
using flash;
using FluorineFx.AMF3;
using System;
namespace com.alvoria.anno.island
{
	public class FieldType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly FieldType Undefined = new FieldType("Undefined", 0);

		public static readonly FieldType Blocked = new FieldType("Blocked", 1);

		public static readonly FieldType Water = new FieldType("Water", 2);

		public static readonly FieldType Sand = new FieldType("Sand", 3);

		public static readonly FieldType Pier = new FieldType("Pier", 4);

		public static readonly FieldType Deposit = new FieldType("Deposit", 5);

		public static readonly FieldType River = new FieldType("River", 6);

		public static readonly FieldType DepositAim = new FieldType("DepositAim", 7);

		/// <summary>
		/// This is declared after the eight instances because static initializers run in text
		/// order; moving this line above them would fill the list with nulls.
		/// </summary>
		private static readonly Vector<FieldType> sEnumValues = FieldType.makeEnumValues();

		private readonly string _name;

		private readonly int _ordinal;

		/// <summary>
		/// Checks each kind in turn; any ordinal outside 0..7, such as 8 or -1, throws
		/// ArgumentException.
		/// </summary>
		public static FieldType byOrdinal(int ordinal)
		{
			if (ordinal == FieldType.Undefined.ordinal)
			{
				return FieldType.Undefined;
			}
			if (ordinal == FieldType.Blocked.ordinal)
			{
				return FieldType.Blocked;
			}
			if (ordinal == FieldType.Water.ordinal)
			{
				return FieldType.Water;
			}
			if (ordinal == FieldType.Sand.ordinal)
			{
				return FieldType.Sand;
			}
			if (ordinal == FieldType.Pier.ordinal)
			{
				return FieldType.Pier;
			}
			if (ordinal == FieldType.Deposit.ordinal)
			{
				return FieldType.Deposit;
			}
			if (ordinal == FieldType.River.ordinal)
			{
				return FieldType.River;
			}
			if (ordinal == FieldType.DepositAim.ordinal)
			{
				return FieldType.DepositAim;
			}
			throw new ArgumentException("No FieldType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matching is exact and case-sensitive, so "water" throws. A null name throws
		/// NullReferenceException from name.Equals.
		/// </summary>
		public static FieldType byName(string name)
		{
			if (name.Equals(FieldType.Undefined.name))
			{
				return FieldType.Undefined;
			}
			if (name.Equals(FieldType.Blocked.name))
			{
				return FieldType.Blocked;
			}
			if (name.Equals(FieldType.Water.name))
			{
				return FieldType.Water;
			}
			if (name.Equals(FieldType.Sand.name))
			{
				return FieldType.Sand;
			}
			if (name.Equals(FieldType.Pier.name))
			{
				return FieldType.Pier;
			}
			if (name.Equals(FieldType.Deposit.name))
			{
				return FieldType.Deposit;
			}
			if (name.Equals(FieldType.River.name))
			{
				return FieldType.River;
			}
			if (name.Equals(FieldType.DepositAim.name))
			{
				return FieldType.DepositAim;
			}
			throw new ArgumentException("No FieldType value found for name " + name);
		}

		private static Vector<FieldType> makeEnumValues()
		{
			Vector<FieldType> enumValues = new Vector<FieldType>(8);
			enumValues[0] = FieldType.Undefined;
			enumValues[1] = FieldType.Blocked;
			enumValues[2] = FieldType.Water;
			enumValues[3] = FieldType.Sand;
			enumValues[4] = FieldType.Pier;
			enumValues[5] = FieldType.Deposit;
			enumValues[6] = FieldType.River;
			enumValues[7] = FieldType.DepositAim;
			return enumValues;
		}

		public static Vector<FieldType> values()
		{
			return FieldType.sEnumValues;
		}

		private FieldType(string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}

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

		public Type serializationType()
		{
			return typeof(FieldType);
		}

		/// <summary>
		/// Returns the same instance, which keeps each kind a singleton; for the same reason
		/// isDuplicated reports false.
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
