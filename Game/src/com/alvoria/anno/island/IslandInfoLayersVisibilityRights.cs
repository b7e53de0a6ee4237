/*
 * Defines the fixed set of singleton info-layer visibility rights, each holding a name, an ordinal
 * and a bitmask. Callers get a value back by ordinal, by case-sensitive name or by exact bitmask.
 * Each lookup checks the six constants in declaration order and throws ArgumentException on no
 * match. The constructor is private, so these constants are the only instances; duplicate returns
 * the same object, and externalization moves no data.
 */
using flash;
using FluorineFx.AMF3;
using System;
namespace com.alvoria.anno.island
{
	/// <summary>
	/// Info-layer visibility as bits: REGULAR 1, UPGRADE 2, EXPLORATION 4, BUFF 8, with TOTAL 32767
	/// covering every low bit.
	/// </summary>
	public class IslandInfoLayersVisibilityRights : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly IslandInfoLayersVisibilityRights NOTHING = new IslandInfoLayersVisibilityRights("NOTHING", 0, 0);

		public static readonly IslandInfoLayersVisibilityRights REGULAR = new IslandInfoLayersVisibilityRights("REGULAR", 1, 1);

		public static readonly IslandInfoLayersVisibilityRights UPGRADE = new IslandInfoLayersVisibilityRights("UPGRADE", 2, 2);

		public static readonly IslandInfoLayersVisibilityRights EXPLORATION = new IslandInfoLayersVisibilityRights("EXPLORATION", 3, 4);

		public static readonly IslandInfoLayersVisibilityRights BUFF = new IslandInfoLayersVisibilityRights("BUFF", 4, 8);

		public static readonly IslandInfoLayersVisibilityRights TOTAL = new IslandInfoLayersVisibilityRights("TOTAL", 5, 32767);

		/// <summary>
		/// Must come after the six constant fields, because static initializers run top to bottom;
		/// placed earlier, makeEnumValues would read fields that are still null.
		/// </summary>
		private static readonly Vector<IslandInfoLayersVisibilityRights> sEnumValues = IslandInfoLayersVisibilityRights.makeEnumValues();

		private readonly string _name;

		private readonly int _ordinal;

		private readonly int __bitmask;

		/// <summary>
		/// Ordinals run from 0 to 5 without gaps; 4 returns BUFF, and 6 or any negative value falls
		/// through to the throw.
		/// </summary>
		public static IslandInfoLayersVisibilityRights byOrdinal(int ordinal)
		{
			if (ordinal == IslandInfoLayersVisibilityRights.NOTHING.ordinal)
			{
				return IslandInfoLayersVisibilityRights.NOTHING;
			}
			if (ordinal == IslandInfoLayersVisibilityRights.REGULAR.ordinal)
			{
				return IslandInfoLayersVisibilityRights.REGULAR;
			}
			if (ordinal == IslandInfoLayersVisibilityRights.UPGRADE.ordinal)
			{
				return IslandInfoLayersVisibilityRights.UPGRADE;
			}
			if (ordinal == IslandInfoLayersVisibilityRights.EXPLORATION.ordinal)
			{
				return IslandInfoLayersVisibilityRights.EXPLORATION;
			}
			if (ordinal == IslandInfoLayersVisibilityRights.BUFF.ordinal)
			{
				return IslandInfoLayersVisibilityRights.BUFF;
			}
			if (ordinal == IslandInfoLayersVisibilityRights.TOTAL.ordinal)
			{
				return IslandInfoLayersVisibilityRights.TOTAL;
			}
			throw new ArgumentException("No IslandInfoLayersVisibilityRights value found for ordinal " + ordinal);
		}

		/// <summary>
		/// A null name fails with NullReferenceException on the first Equals call; a wrong case
		/// such as "buff" ends in ArgumentException.
		/// </summary>
		public static IslandInfoLayersVisibilityRights byName(string name)
		{
			if (name.Equals(IslandInfoLayersVisibilityRights.NOTHING.name))
			{
				return IslandInfoLayersVisibilityRights.NOTHING;
			}
			if (name.Equals(IslandInfoLayersVisibilityRights.REGULAR.name))
			{
				return IslandInfoLayersVisibilityRights.REGULAR;
			}
			if (name.Equals(IslandInfoLayersVisibilityRights.UPGRADE.name))
			{
				return IslandInfoLayersVisibilityRights.UPGRADE;
			}
			if (name.Equals(IslandInfoLayersVisibilityRights.EXPLORATION.name))
			{
				return IslandInfoLayersVisibilityRights.EXPLORATION;
			}
			if (name.Equals(IslandInfoLayersVisibilityRights.BUFF.name))
			{
				return IslandInfoLayersVisibilityRights.BUFF;
			}
			if (name.Equals(IslandInfoLayersVisibilityRights.TOTAL.name))
			{
				return IslandInfoLayersVisibilityRights.TOTAL;
			}
			throw new ArgumentException("No IslandInfoLayersVisibilityRights value found for name " + name);
		}

		/// <summary>
		/// Exact match only; a combination such as 3 (REGULAR plus UPGRADE) has no single value and
		/// throws.
		/// </summary>
		public static IslandInfoLayersVisibilityRights byBitmask(int bitmask)
		{
			// A mask of 0 is caught here as NOTHING before any other test.
			if (bitmask == IslandInfoLayersVisibilityRights.NOTHING.bitmask)
			{
				return IslandInfoLayersVisibilityRights.NOTHING;
			}
			if (bitmask == IslandInfoLayersVisibilityRights.REGULAR.bitmask)
			{
				return IslandInfoLayersVisibilityRights.REGULAR;
			}
			if (bitmask == IslandInfoLayersVisibilityRights.UPGRADE.bitmask)
			{
				return IslandInfoLayersVisibilityRights.UPGRADE;
			}
			if (bitmask == IslandInfoLayersVisibilityRights.EXPLORATION.bitmask)
			{
				return IslandInfoLayersVisibilityRights.EXPLORATION;
			}
			if (bitmask == IslandInfoLayersVisibilityRights.BUFF.bitmask)
			{
				return IslandInfoLayersVisibilityRights.BUFF;
			}
			// TOTAL matches only 32767; the union of all four layers, 1+2+4+8 = 15, matches no
			// single value and throws.
			if (bitmask == IslandInfoLayersVisibilityRights.TOTAL.bitmask)
			{
				return IslandInfoLayersVisibilityRights.TOTAL;
			}
			throw new ArgumentException("No IslandInfoLayersVisibilityRights value found for bitmask " + bitmask);
		}

		private static Vector<IslandInfoLayersVisibilityRights> makeEnumValues()
		{
			// Six slots for six constants, indexed by ordinal.
			Vector<IslandInfoLayersVisibilityRights> enumValues = new Vector<IslandInfoLayersVisibilityRights>(6);
			enumValues[0] = IslandInfoLayersVisibilityRights.NOTHING;
			enumValues[1] = IslandInfoLayersVisibilityRights.REGULAR;
			enumValues[2] = IslandInfoLayersVisibilityRights.UPGRADE;
			enumValues[3] = IslandInfoLayersVisibilityRights.EXPLORATION;
			enumValues[4] = IslandInfoLayersVisibilityRights.BUFF;
			enumValues[5] = IslandInfoLayersVisibilityRights.TOTAL;
			return enumValues;
		}

		/// <summary>
		/// Shared vector, not a copy.
		/// </summary>
		public static Vector<IslandInfoLayersVisibilityRights> values()
		{
			return IslandInfoLayersVisibilityRights.sEnumValues;
		}

		/// <summary>
		/// Private, so no other code can create a seventh value; reference comparison between
		/// values stays reliable.
		/// </summary>
		private IslandInfoLayersVisibilityRights(string name, int ordinal, int bitmask)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__bitmask = bitmask;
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

		/// <summary>
		/// The four layer masks are distinct powers of two, so callers can combine them bitwise
		/// without overlap, for example EXPLORATION 4 with BUFF 8 gives 12.
		/// </summary>
		public int bitmask
		{
			get
			{
				return this.__bitmask;
			}
		}

		public Type serializationType()
		{
			return typeof(IslandInfoLayersVisibilityRights);
		}

		/// <summary>
		/// Singleton; duplicate returns the same instance.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}

		/// <summary>
		/// Returns false because duplicate returns this, so no copy ever exists to be flagged.
		/// </summary>
		public bool isDuplicated()
		{
			return false;
		}

		/// <summary>
		/// Writes nothing, matching readExternal, which reads nothing; changing one without the
		/// other would shift every following read in the stream.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	}
}
