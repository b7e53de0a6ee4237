/*
 * Defines a fixed set of singleton island access rights, each holding a name, an ordinal and a
 * bitmask. Callers get a value back by its ordinal, its name or its exact bitmask. Each lookup
 * tests the constants one by one in declaration order and throws ArgumentException when nothing
 * matches. values() exposes the vector built once when the class initialises. Serialization writes
 * and reads nothing, so a value carries no state on the wire beyond what its own type gives.
 */
using flash;
using FluorineFx.AMF3;
using System;
namespace com.alvoria.anno.island
{
	/// <summary>
	/// Access rights as single bits, so several can be combined into one mask; NOTHING is 0 and
	/// TOTAL is 32767, all fifteen low bits.
	/// </summary>
	public class IslandAccessRights : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly IslandAccessRights NOTHING = new IslandAccessRights("NOTHING", 0, 0);

		public static readonly IslandAccessRights OWNER = new IslandAccessRights("OWNER", 1, 1);

		public static readonly IslandAccessRights VISIT = new IslandAccessRights("VISIT", 2, 2);

		/// <summary>
		/// From here the bitmask diverges from the ordinal: bit = 2^(ordinal-1), so USE_ITEMS is
		/// ordinal 3 with mask 4 and STORAGE is ordinal 7 with mask 64.
		/// </summary>
		public static readonly IslandAccessRights USE_ITEMS = new IslandAccessRights("USE_ITEMS", 3, 4);

		public static readonly IslandAccessRights SEE_DETAILS = new IslandAccessRights("SEE_DETAILS", 4, 8);

		public static readonly IslandAccessRights BUILD = new IslandAccessRights("BUILD", 5, 16);

		public static readonly IslandAccessRights DESTROY = new IslandAccessRights("DESTROY", 6, 32);

		public static readonly IslandAccessRights STORAGE = new IslandAccessRights("STORAGE", 7, 64);

		/// <summary>
		/// 32767 also covers bits no value uses yet, so checks against TOTAL pass for rights added
		/// later below bit 15.
		/// </summary>
		public static readonly IslandAccessRights TOTAL = new IslandAccessRights("TOTAL", 8, 32767);

		/// <summary>
		/// Static field initializers run in textual order, so this line must stay below the nine
		/// constants; above them, makeEnumValues would fill every slot with null.
		/// </summary>
		private static readonly Vector<IslandAccessRights> sEnumValues = IslandAccessRights.makeEnumValues();

		private readonly string _name;

		private readonly int _ordinal;

		private readonly int __bitmask;

		/// <summary>
		/// Does not index sEnumValues but compares against each constant in turn, so an ordinal of
		/// 3 returns USE_ITEMS, while 9 or -1 reaches the throw.
		/// </summary>
		public static IslandAccessRights byOrdinal(int ordinal)
		{
			if (ordinal == IslandAccessRights.NOTHING.ordinal)
			{
				return IslandAccessRights.NOTHING;
			}
			if (ordinal == IslandAccessRights.OWNER.ordinal)
			{
				return IslandAccessRights.OWNER;
			}
			if (ordinal == IslandAccessRights.VISIT.ordinal)
			{
				return IslandAccessRights.VISIT;
			}
			if (ordinal == IslandAccessRights.USE_ITEMS.ordinal)
			{
				return IslandAccessRights.USE_ITEMS;
			}
			if (ordinal == IslandAccessRights.SEE_DETAILS.ordinal)
			{
				return IslandAccessRights.SEE_DETAILS;
			}
			if (ordinal == IslandAccessRights.BUILD.ordinal)
			{
				return IslandAccessRights.BUILD;
			}
			if (ordinal == IslandAccessRights.DESTROY.ordinal)
			{
				return IslandAccessRights.DESTROY;
			}
			if (ordinal == IslandAccessRights.STORAGE.ordinal)
			{
				return IslandAccessRights.STORAGE;
			}
			if (ordinal == IslandAccessRights.TOTAL.ordinal)
			{
				return IslandAccessRights.TOTAL;
			}
			throw new ArgumentException("No IslandAccessRights value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The comparison is case-sensitive, so "owner" throws ArgumentException; a null name
		/// throws NullReferenceException at the first Equals call.
		/// </summary>
		public static IslandAccessRights byName(string name)
		{
			if (name.Equals(IslandAccessRights.NOTHING.name))
			{
				return IslandAccessRights.NOTHING;
			}
			if (name.Equals(IslandAccessRights.OWNER.name))
			{
				return IslandAccessRights.OWNER;
			}
			if (name.Equals(IslandAccessRights.VISIT.name))
			{
				return IslandAccessRights.VISIT;
			}
			if (name.Equals(IslandAccessRights.USE_ITEMS.name))
			{
				return IslandAccessRights.USE_ITEMS;
			}
			if (name.Equals(IslandAccessRights.SEE_DETAILS.name))
			{
				return IslandAccessRights.SEE_DETAILS;
			}
			if (name.Equals(IslandAccessRights.BUILD.name))
			{
				return IslandAccessRights.BUILD;
			}
			if (name.Equals(IslandAccessRights.DESTROY.name))
			{
				return IslandAccessRights.DESTROY;
			}
			if (name.Equals(IslandAccessRights.STORAGE.name))
			{
				return IslandAccessRights.STORAGE;
			}
			if (name.Equals(IslandAccessRights.TOTAL.name))
			{
				return IslandAccessRights.TOTAL;
			}
			throw new ArgumentException("No IslandAccessRights value found for name " + name);
		}

		/// <summary>
		/// Matches only the exact mask of one value; a combined mask such as 6 (VISIT plus
		/// USE_ITEMS) throws.
		/// </summary>
		public static IslandAccessRights byBitmask(int bitmask)
		{
			// NOTHING is tested first, so a mask of 0 returns NOTHING rather than throwing.
			if (bitmask == IslandAccessRights.NOTHING.bitmask)
			{
				return IslandAccessRights.NOTHING;
			}
			if (bitmask == IslandAccessRights.OWNER.bitmask)
			{
				return IslandAccessRights.OWNER;
			}
			if (bitmask == IslandAccessRights.VISIT.bitmask)
			{
				return IslandAccessRights.VISIT;
			}
			if (bitmask == IslandAccessRights.USE_ITEMS.bitmask)
			{
				return IslandAccessRights.USE_ITEMS;
			}
			if (bitmask == IslandAccessRights.SEE_DETAILS.bitmask)
			{
				return IslandAccessRights.SEE_DETAILS;
			}
			if (bitmask == IslandAccessRights.BUILD.bitmask)
			{
				return IslandAccessRights.BUILD;
			}
			if (bitmask == IslandAccessRights.DESTROY.bitmask)
			{
				return IslandAccessRights.DESTROY;
			}
			if (bitmask == IslandAccessRights.STORAGE.bitmask)
			{
				return IslandAccessRights.STORAGE;
			}
			// Only the exact value 32767 returns TOTAL; ORing all seven named rights gives
			// 1+2+4+8+16+32+64 = 127, which matches no constant and throws.
			if (bitmask == IslandAccessRights.TOTAL.bitmask)
			{
				return IslandAccessRights.TOTAL;
			}
			throw new ArgumentException("No IslandAccessRights value found for bitmask " + bitmask);
		}

		private static Vector<IslandAccessRights> makeEnumValues()
		{
			// Capacity 9 matches the nine constants; a new value needs both a slot here and a
			// branch in each lookup.
			Vector<IslandAccessRights> enumValues = new Vector<IslandAccessRights>(9);
			enumValues[0] = IslandAccessRights.NOTHING;
			enumValues[1] = IslandAccessRights.OWNER;
			enumValues[2] = IslandAccessRights.VISIT;
			enumValues[3] = IslandAccessRights.USE_ITEMS;
			enumValues[4] = IslandAccessRights.SEE_DETAILS;
			enumValues[5] = IslandAccessRights.BUILD;
			enumValues[6] = IslandAccessRights.DESTROY;
			enumValues[7] = IslandAccessRights.STORAGE;
			enumValues[8] = IslandAccessRights.TOTAL;
			return enumValues;
		}

		/// <summary>
		/// Shared vector, not a copy.
		/// </summary>
		public static Vector<IslandAccessRights> values()
		{
			return IslandAccessRights.sEnumValues;
		}

		/// <summary>
		/// The constructor is private, so the nine static fields are the only instances and callers
		/// can compare them by reference.
		/// </summary>
		private IslandAccessRights(string name, int ordinal, int bitmask)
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
		/// Apart from NOTHING and TOTAL, each mask is a distinct power of two, so combined masks
		/// never collide; for example BUILD 16 plus USE_ITEMS 4 gives 20.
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
			return typeof(IslandAccessRights);
		}

		/// <summary>
		/// Singleton; duplicate returns the same instance.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}

		/// <summary>
		/// Always false, because duplicate hands back this and never builds a copy.
		/// </summary>
		public bool isDuplicated()
		{
			return false;
		}

		/// <summary>
		/// Both externalization methods are empty and so stay in step; a field written here would
		/// need the matching read below, or the next object in the stream would be read out of
		/// place.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	}
}
