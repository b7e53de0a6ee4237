/*
 * Emulates a four-value enumeration of directions (NW, NE, SE, SW) as singleton instances with
 * ordinals 0 to 3. Lookup by ordinal or by name returns the shared instance or throws
 * ArgumentException, and values lists the instances in ordinal order. Duplication returns the same
 * instance, and externalization writes and reads nothing.
 */
using System;

namespace com.alvoria.anno.pattern
{
	using FluorineFx.AMF3;
	using flash;

	public class PatternDirection : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private PatternDirection(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public static readonly PatternDirection NW = new PatternDirection("NW", 0);

		public static readonly PatternDirection NE = new PatternDirection("NE", 1);

		public static readonly PatternDirection SE = new PatternDirection("SE", 2);

		public static readonly PatternDirection SW = new PatternDirection("SW", 3);

		/// <summary>
		/// This must stay below the four instances: static initializers run in text order, so
		/// moving it above them would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<PatternDirection> sEnumValues = makeEnumValues();

		public static PatternDirection byOrdinal(int ordinal)
		{
			if (ordinal == NW.ordinal)
			{
				return NW;
			}
			else if (ordinal == NE.ordinal)
			{
				return NE;
			}
			else if (ordinal == SE.ordinal)
			{
				return SE;
			}
			else if (ordinal == SW.ordinal)
			{
				return SW;
			}
			throw new System.ArgumentException("No PatternDirection value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The match is an exact, case-sensitive comparison. A null name throws
		/// NullReferenceException at the first Equals call.
		/// </summary>
		public static PatternDirection byName(string name)
		{
			if (name.Equals(NW.name))
			{
				return NW;
			}
			else if (name.Equals(NE.name))
			{
				return NE;
			}
			else if (name.Equals(SE.name))
			{
				return SE;
			}
			else if (name.Equals(SW.name))
			{
				return SW;
			}
			throw new System.ArgumentException("No PatternDirection value found for name " + name);
		}

		private static Vector<PatternDirection> makeEnumValues()
		{
			@Vector<PatternDirection> enumValues = new Vector<PatternDirection>(4);
			enumValues[0] = NW;
			enumValues[1] = NE;
			enumValues[2] = SE;
			enumValues[3] = SW;
			return enumValues;
		}

		/// <summary>
		/// This returns the same vector instance on every call, so a change one caller makes to it
		/// is seen everywhere.
		/// </summary>
		public static Vector<PatternDirection> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return this.name;
		}

		public string name
		{
			get
			{
				return _name;
			}
		}

		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}

		public System.Type serializationType()
		{
			return typeof(PatternDirection);
		}

		/// <summary>
		/// Returning this keeps each direction a single shared instance, so reference comparisons
		/// hold.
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
