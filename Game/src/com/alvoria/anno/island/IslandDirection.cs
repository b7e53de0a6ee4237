/*
 * Defines a closed set of five island directions as fixed instances, each carrying a name, an
 * ordinal, a persist id and a short XML name. The constructor is private, so no other instances
 * exist. Lookups by ordinal, name, persist id or XML name test the five in declaration order and
 * throw ArgumentException when none matches. values() hands out one vector built during static
 * initialization, and equality rests on the ordinal alone.
 */
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.island
{
	public class IslandDirection : global::flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<IslandDirection>
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		private readonly string __XMLName;

		// Constructor
		private IslandDirection(string name, int ordinal, int persistId, string XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
			__XMLName = XMLName;
		}

		public static readonly IslandDirection NONE = new IslandDirection("NONE", 0, 0, string.Empty);
		public static readonly IslandDirection NORTH_EAST = new IslandDirection("NORTH_EAST", 1, 1, "NE");
		public static readonly IslandDirection SOUTH_WEST = new IslandDirection("SOUTH_WEST", 2, 2, "SW");
		public static readonly IslandDirection NORTH_WEST = new IslandDirection("NORTH_WEST", 3, 3, "NW");
		public static readonly IslandDirection SOUTH_EAST = new IslandDirection("SOUTH_EAST", 4, 4, "SE");
		/// <summary>
		/// Must stay below the five instance fields: static initializers run in textual order, so
		/// moving it up would fill the vector with nulls.
		/// </summary>
		private static readonly global::flash.Vector<IslandDirection> sEnumValues = makeEnumValues();

		/// <summary>
		/// Two values are equal when their ordinals match; since each constant has its own ordinal,
		/// this amounts to being the same constant.
		/// </summary>
		public bool Equals(IslandDirection other)
		{
			return ordinal == other.ordinal;
		}

		public static IslandDirection byOrdinal(int ordinal)
		{
			if(ordinal == NONE.ordinal)
				return NONE;
			if(ordinal == NORTH_EAST.ordinal)
				return NORTH_EAST;
			if(ordinal == SOUTH_WEST.ordinal)
				return SOUTH_WEST;
			if(ordinal == NORTH_WEST.ordinal)
				return NORTH_WEST;
			if(ordinal == SOUTH_EAST.ordinal)
				return SOUTH_EAST;
			throw new ArgumentException("No IslandDirection value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Exact, case-sensitive match on the constant name: "NORTH_EAST" returns NORTH_EAST, while
		/// "north_east" throws ArgumentException.
		/// </summary>
		public static IslandDirection byName(string name)
		{
			if(name.Equals(NONE.name))
				return NONE;
			if(name.Equals(NORTH_EAST.name))
				return NORTH_EAST;
			if(name.Equals(SOUTH_WEST.name))
				return SOUTH_WEST;
			if(name.Equals(NORTH_WEST.name))
				return NORTH_WEST;
			if(name.Equals(SOUTH_EAST.name))
				return SOUTH_EAST;
			throw new ArgumentException("No IslandDirection value found for name " + name);
		}

		/// <summary>
		/// Here each persist id equals its ordinal, but this lookup reads the separate field, so
		/// the two values could differ without breaking either lookup.
		/// </summary>
		public static IslandDirection byPersistId(int persistId)
		{
			if(persistId == NONE.persistId)
				return NONE;
			if(persistId == NORTH_EAST.persistId)
				return NORTH_EAST;
			if(persistId == SOUTH_WEST.persistId)
				return SOUTH_WEST;
			if(persistId == NORTH_WEST.persistId)
				return NORTH_WEST;
			if(persistId == SOUTH_EAST.persistId)
				return SOUTH_EAST;
			throw new ArgumentException("No IslandDirection value found for persistId " + persistId);
		}

		/// <summary>
		/// Matches the abbreviated form, so "SW" gives SOUTH_WEST; the comparison is
		/// case-sensitive.
		/// </summary>
		public static IslandDirection byXMLName(string XMLName)
		{
			if(XMLName.Equals(NONE.XMLName))
				return NONE;
			if(XMLName.Equals(NORTH_EAST.XMLName))
				return NORTH_EAST;
			if(XMLName.Equals(SOUTH_WEST.XMLName))
				return SOUTH_WEST;
			if(XMLName.Equals(NORTH_WEST.XMLName))
				return NORTH_WEST;
			if(XMLName.Equals(SOUTH_EAST.XMLName))
				return SOUTH_EAST;
			throw new ArgumentException("No IslandDirection value found for XMLName " + XMLName);
		}

		private static global::flash.Vector<IslandDirection> makeEnumValues()
		{
			var enumValues = new global::flash.Vector<IslandDirection>(5);
			enumValues[0] = NONE;
			enumValues[1] = NORTH_EAST;
			enumValues[2] = SOUTH_WEST;
			enumValues[3] = NORTH_WEST;
			enumValues[4] = SOUTH_EAST;
			return enumValues;
		}

		/// <summary>
		/// Returns the shared vector itself, ordered by ordinal, so a caller that changes it
		/// changes what every later caller sees.
		/// </summary>
		public static global::flash.Vector<IslandDirection> values()
		{
			return sEnumValues;
		}

		public override String toString()
		{
			return name;
		}

		public String name { get { return _name; } }

		public int ordinal { get { return _ordinal; } }

		public int persistId { get { return __persistId; } }

		public String XMLName { get { return __XMLName; } }

		public Type serializationType()
		{
			return typeof (IslandDirection);
		}

		/// <summary>
		/// Returns the same instance instead of a copy, keeping one object per direction, and
		/// isDuplicated reports false to match.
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
		/// Writes nothing and reads nothing, so the AMF3 stream carries no data for this type.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	}
}
