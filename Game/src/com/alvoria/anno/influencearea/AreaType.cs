/*
 * Defines an enum-like set of seven fixed area kinds, NONE through GOOD_COLLECTION, with ordinals
 * 0 to 6; the private constructor means no other instances can be made. byOrdinal and byName map
 * an int or a string back to the shared instance and throw ArgumentException when nothing matches,
 * and values lists the instances in ordinal order. Serialized holders send the ordinal and rebuild
 * the value with byOrdinal.
 */
namespace com.alvoria.anno.influencearea
{
	using System;
	using FluorineFx.AMF3;

	public class AreaType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly AreaType NONE = new AreaType("NONE", 0);
		public static readonly AreaType PRODUCTION = new AreaType("PRODUCTION", 1);
		public static readonly AreaType CONSUMPTION = new AreaType("CONSUMPTION", 2);
		public static readonly AreaType PUBLIC = new AreaType("PUBLIC", 3);
		public static readonly AreaType MONUMENT = new AreaType("MONUMENT", 4);
		public static readonly AreaType DECORATION = new AreaType("DECORATION", 5);
		public static readonly AreaType GOOD_COLLECTION = new AreaType("GOOD_COLLECTION", 6);

		private readonly string _name;
		private readonly int _ordinal;

		private AreaType(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		/// <summary>
		/// Static initializers run in textual order, so all seven constants already exist when this
		/// vector is filled; declaring it earlier would leave null slots.
		/// </summary>
		private static readonly flash.Vector<AreaType> sEnumValues = makeEnumValues();

		/// <summary>
		/// Example: 4 returns MONUMENT, while 7 or -1 throws ArgumentException.
		/// </summary>
		public static AreaType byOrdinal(int ordinal)
		{
			if (ordinal == NONE.ordinal)
			{
				return NONE;
			}
			if (ordinal == PRODUCTION.ordinal)
			{
				return PRODUCTION;
			}
			if (ordinal == CONSUMPTION.ordinal)
			{
				return CONSUMPTION;
			}
			if (ordinal == PUBLIC.ordinal)
			{
				return PUBLIC;
			}
			if (ordinal == MONUMENT.ordinal)
			{
				return MONUMENT;
			}
			if (ordinal == DECORATION.ordinal)
			{
				return DECORATION;
			}
			if (ordinal == GOOD_COLLECTION.ordinal)
			{
				return GOOD_COLLECTION;
			}
			throw new System.ArgumentException("No AreaType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Exact, case-sensitive match on the constant's name, so "none" throws, and a null
		/// argument throws NullReferenceException.
		/// </summary>
		public static AreaType byName(string name)
		{
			if (name.Equals(NONE.name))
			{
				return NONE;
			}
			if (name.Equals(PRODUCTION.name))
			{
				return PRODUCTION;
			}
			if (name.Equals(CONSUMPTION.name))
			{
				return CONSUMPTION;
			}
			if (name.Equals(PUBLIC.name))
			{
				return PUBLIC;
			}
			if (name.Equals(MONUMENT.name))
			{
				return MONUMENT;
			}
			if (name.Equals(DECORATION.name))
			{
				return DECORATION;
			}
			if (name.Equals(GOOD_COLLECTION.name))
			{
				return GOOD_COLLECTION;
			}
			throw new System.ArgumentException("No AreaType value found for name " + name);
		}

		private static flash.Vector<AreaType> makeEnumValues()
		{
			flash.Vector<AreaType> result = new flash.Vector<AreaType>(7);
			result[0] = NONE;
			result[1] = PRODUCTION;
			result[2] = CONSUMPTION;
			result[3] = PUBLIC;
			result[4] = MONUMENT;
			result[5] = DECORATION;
			result[6] = GOOD_COLLECTION;
			return result;
		}

		/// <summary>
		/// Returns the shared vector, not a copy, indexed by ordinal.
		/// </summary>
		public static flash.Vector<AreaType> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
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

		public Type serializationType()
		{
			return typeof(AreaType);
		}

		/// <summary>
		/// Constants are shared, so the copy is the same instance and isDuplicated stays false.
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
		/// Writes nothing; holders such as BaseAreaCategoryDefinitionVO write the ordinal instead.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	}

}
