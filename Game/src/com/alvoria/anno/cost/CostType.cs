/*
 * Defines a closed set of cost kinds as static instances, each carrying a name, an ordinal and an
 * XML name. Lookups by ordinal, name or XML name test the instances in turn and throw
 * ArgumentException when none matches. values() returns a shared vector indexed by ordinal. The
 * constructor is private and duplicate returns the same object, so each kind exists once and can
 * be compared by reference or by ordinal.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.cost
{
	using Duplicable = com.alvoria.anno.Duplicable;

	public class CostType : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<CostType>
	{
		
		/// <summary>
		/// BUILDINGITEM (ordinal 10) is not listed in byOrdinal, byName, byXMLName or values(), so
		/// looking it up through any of these throws.
		/// </summary>
		public static readonly CostType BUILDINGITEM = new CostType("BUILDINGITEM", 10, "BuildingItem");

		public static readonly CostType UNSET = new CostType("UNSET", 0, "Unset");
		public static readonly CostType GOODS = new CostType("GOODS", 1, "Goods");
		public static readonly CostType COINS = new CostType("COINS", 2, "Coins");
		public static readonly CostType HARDCURRENCY = new CostType("HARDCURRENCY", 3, "HardCurrency");
		public static readonly CostType GENERICCURRENCY = new CostType("GENERICCURRENCY", 4, "GenericCurrency");
		public static readonly CostType ITEM_DEFINITION = new CostType("ITEM_DEFINITION", 5, "Item");
		public static readonly CostType ITEM_BY_NAME = new CostType("ITEM_BY_NAME", 6, "ItemByName");
		public static readonly CostType FREE = new CostType("FREE", 7, "Free");
		public static readonly CostType XP = new CostType("XP", 8, "XP");
		public static readonly CostType RIGHTS = new CostType("RIGHTS", 9, "Rights");
		
		/// <summary>
		/// Alias for ITEM_DEFINITION: both names give the same instance.
		/// </summary>
		public static CostType ITEM
		{
			get {
				return ITEM_DEFINITION;
			}
		}

		/// <summary>
		/// Equality is by ordinal alone. Passing null throws NullReferenceException when
		/// other.ordinal is read.
		/// </summary>
		public bool Equals(CostType other)
		{
			return this.ordinal == other.ordinal;
		}
		
		public static CostType byOrdinal(int ordinal)
		{
			if(ordinal == UNSET.ordinal)
				return UNSET;
			if(ordinal == GOODS.ordinal)
				return GOODS;
			if(ordinal == COINS.ordinal)
				return COINS;
			if(ordinal == HARDCURRENCY.ordinal)
				return HARDCURRENCY;
			if(ordinal == GENERICCURRENCY.ordinal)
				return GENERICCURRENCY;
			if(ordinal == ITEM_DEFINITION.ordinal)
				return ITEM_DEFINITION;
			if(ordinal == ITEM_BY_NAME.ordinal)
				return ITEM_BY_NAME;
			if(ordinal == FREE.ordinal)
				return FREE;
			if(ordinal == XP.ordinal)
				return XP;
			if(ordinal == RIGHTS.ordinal)
				return RIGHTS;
			throw new ArgumentException("No CostType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Uses string.Equals, so matching is exact and case-sensitive, and a null name throws
		/// NullReferenceException.
		/// </summary>
		public static CostType byName(System.String name)
		{
			if(name.Equals(UNSET.name))
				return UNSET;
			if(name.Equals(GOODS.name))
				return GOODS;
			if(name.Equals(COINS.name))
				return COINS;
			if(name.Equals(HARDCURRENCY.name))
				return HARDCURRENCY;
			if(name.Equals(GENERICCURRENCY.name))
				return GENERICCURRENCY;
			if(name.Equals(ITEM_DEFINITION.name))
				return ITEM_DEFINITION;
			if(name.Equals(ITEM_BY_NAME.name))
				return ITEM_BY_NAME;
			if(name.Equals(FREE.name))
				return FREE;
			if(name.Equals(XP.name))
				return XP;
			if(name.Equals(RIGHTS.name))
				return RIGHTS;
			throw new ArgumentException("No CostType value found for name " + name);
		}
		
		/// <summary>
		/// XML names differ from names: ITEM_DEFINITION is found by "Item" here but by
		/// "ITEM_DEFINITION" in byName.
		/// </summary>
		public static CostType byXMLName(System.String XMLName)
		{
			if(XMLName.Equals(UNSET.XMLName))
				return UNSET;
			if(XMLName.Equals(GOODS.XMLName))
				return GOODS;
			if(XMLName.Equals(COINS.XMLName))
				return COINS;
			if(XMLName.Equals(HARDCURRENCY.XMLName))
				return HARDCURRENCY;
			if(XMLName.Equals(GENERICCURRENCY.XMLName))
				return GENERICCURRENCY;
			if(XMLName.Equals(ITEM_DEFINITION.XMLName))
				return ITEM_DEFINITION;
			if(XMLName.Equals(ITEM_BY_NAME.XMLName))
				return ITEM_BY_NAME;
			if(XMLName.Equals(FREE.XMLName))
				return FREE;
			if(XMLName.Equals(XP.XMLName))
				return XP;
			if(XMLName.Equals(RIGHTS.XMLName))
				return RIGHTS;
			throw new ArgumentException("No CostType value found for XMLName " + XMLName);
		}
		
		/// <summary>
		/// Static initializers run in textual order, so this must stay below the instance fields;
		/// placed above them, the vector would be filled with nulls.
		/// </summary>
		private static Vector<CostType> sEnumValues = makeEnumValues();
		
		private static Vector<CostType> makeEnumValues()
		{
			// Each index equals that instance's ordinal, so values()[2] is COINS, the same as
			// byOrdinal(2). The length 10 covers indices 0 to 9.
			flash.Vector<CostType> values = new flash.Vector<CostType>(10);
			
			values[0] = UNSET;
			values[1] = GOODS;
			values[2] = COINS;
			values[3] = HARDCURRENCY;
			values[4] = GENERICCURRENCY;
			values[5] = ITEM_DEFINITION;
			values[6] = ITEM_BY_NAME;
			values[7] = FREE;
			values[8] = XP;
			values[9] = RIGHTS;
			
			return values;
		}
		
		/// <summary>
		/// Returns the shared vector itself, so a caller that changes it changes it for every later
		/// caller.
		/// </summary>
		public static Vector<CostType> values()
		{
			return sEnumValues;
		}
		
		public override System.String toString()
		{
			return name;
		}

		
		public System.String name { get { return _name; } }
		public int ordinal { get { return _ordinal; } }
		public System.String XMLName { get { return __xMLName; } }
		
		private readonly System.String _name;
		private readonly int _ordinal;
		private readonly System.String __xMLName;
		/// <summary>
		/// Private, so the static fields above are the only instances.
		/// </summary>
		private CostType(System.String name, int ordinal, System.String XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
		}
		
		public Type serializationType()
		{
			return typeof(CostType);
		}
		
		
		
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
