/*
 * Defines two item categories as the only instances of a class with a private constructor. Each
 * holds a name, an ordinal and an XML name equal to its name. Lookups by ordinal, name or XML name
 * compare against both in turn and throw ArgumentException on no match. values() returns one
 * vector filled during static initialization, and equality compares ordinals. Duplication and
 * externalization neither copy nor transfer any data.
 */
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.item
{
	public class ItemCategory : global::flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<ItemCategory>
	{
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __XMLName;

		// Constructor
		private ItemCategory(string name, int ordinal, string XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__XMLName = XMLName;
		}

		public static readonly ItemCategory UNCATEGORIZED = new ItemCategory("UNCATEGORIZED", 0, "UNCATEGORIZED");
		public static readonly ItemCategory ITEM_PRODUCTION_BUFF = new ItemCategory("ITEM_PRODUCTION_BUFF", 1, "ITEM_PRODUCTION_BUFF");
		/// <summary>
		/// Declared after both constants because static fields initialize in textual order; placing
		/// it earlier would store nulls.
		/// </summary>
		private static readonly global::flash.Vector<ItemCategory> sEnumValues = makeEnumValues();

		public bool Equals(ItemCategory other)
		{
			return ordinal == other.ordinal;
		}

		/// <summary>
		/// byOrdinal(1) returns ITEM_PRODUCTION_BUFF, while byOrdinal(2) throws ArgumentException.
		/// </summary>
		public static ItemCategory byOrdinal(int ordinal)
		{
			if(ordinal == UNCATEGORIZED.ordinal)
				return UNCATEGORIZED;
			if(ordinal == ITEM_PRODUCTION_BUFF.ordinal)
				return ITEM_PRODUCTION_BUFF;
			throw new ArgumentException("No ItemCategory value found for ordinal " + ordinal);
		}

		public static ItemCategory byName(string name)
		{
			if(name.Equals(UNCATEGORIZED.name))
				return UNCATEGORIZED;
			if(name.Equals(ITEM_PRODUCTION_BUFF.name))
				return ITEM_PRODUCTION_BUFF;
			throw new ArgumentException("No ItemCategory value found for name " + name);
		}

		public static ItemCategory byXMLName(string XMLName)
		{
			if(XMLName.Equals(UNCATEGORIZED.XMLName))
				return UNCATEGORIZED;
			if(XMLName.Equals(ITEM_PRODUCTION_BUFF.XMLName))
				return ITEM_PRODUCTION_BUFF;
			throw new ArgumentException("No ItemCategory value found for XMLName " + XMLName);
		}

		private static global::flash.Vector<ItemCategory> makeEnumValues()
		{
			var enumValues = new global::flash.Vector<ItemCategory>(2);
			enumValues[0] = UNCATEGORIZED;
			enumValues[1] = ITEM_PRODUCTION_BUFF;
			return enumValues;
		}

		/// <summary>
		/// Returns the shared vector in ordinal order, not a copy.
		/// </summary>
		public static global::flash.Vector<ItemCategory> values()
		{
			return sEnumValues;
		}

		public override String toString()
		{
			return name;
		}

		public String name { get { return _name; } }

		public int ordinal { get { return _ordinal; } }

		public String XMLName { get { return __XMLName; } }

		public Type serializationType()
		{
			return typeof (ItemCategory);
		}

		/// <summary>
		/// Hands back this instance, so each category stays a single object.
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
