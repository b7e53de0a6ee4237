/*
 * Defines a closed set of seven comparison operators as shared instances, each with a constant
 * name, an ordinal from 0 to 6 and a symbol used in XML. Lookups by ordinal, name or symbol test
 * the constants in ordinal order and throw ArgumentException when nothing matches. Instances carry
 * no serialized state of their own, and duplicate returns the same object, so reference comparison
 * identifies a value.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.quest;
namespace com.alvoria.anno.quest
{
	public class Condition : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly Condition UNSET = new Condition("UNSET", 0, "unset");
		public static readonly Condition LOWER = new Condition("LOWER", 1, "<");
		public static readonly Condition LOWER_EQUAL = new Condition("LOWER_EQUAL", 2, "<=");
		public static readonly Condition EQUAL = new Condition("EQUAL", 3, "=");
		public static readonly Condition GREATER_EQUAL = new Condition("GREATER_EQUAL", 4, ">=");
		public static readonly Condition GREATER = new Condition("GREATER", 5, ">");
		public static readonly Condition UNEQUAL = new Condition("UNEQUAL", 6, "!=");
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;
		private Condition(string name, int ordinal, string XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
		}
		/// <summary>
		/// Example: byOrdinal(2) returns LOWER_EQUAL, while byOrdinal(7) or any negative value
		/// throws.
		/// </summary>
		public static Condition byOrdinal(int ordinal)
		{
			if (ordinal == UNSET.ordinal)
			{
				return UNSET;
			}
			if (ordinal == LOWER.ordinal)
			{
				return LOWER;
			}
			if (ordinal == LOWER_EQUAL.ordinal)
			{
				return LOWER_EQUAL;
			}
			if (ordinal == EQUAL.ordinal)
			{
				return EQUAL;
			}
			if (ordinal == GREATER_EQUAL.ordinal)
			{
				return GREATER_EQUAL;
			}
			if (ordinal == GREATER.ordinal)
			{
				return GREATER;
			}
			if (ordinal == UNEQUAL.ordinal)
			{
				return UNEQUAL;
			}
			throw new System.ArgumentException("No Condition value found for ordinal " + ordinal);
		}
		/// <summary>
		/// A null name throws NullReferenceException at the first Equals call instead of the
		/// ArgumentException below.
		/// </summary>
		public static Condition byName(string name)
		{
			if (name.Equals(UNSET.name))
			{
				return UNSET;
			}
			if (name.Equals(LOWER.name))
			{
				return LOWER;
			}
			if (name.Equals(LOWER_EQUAL.name))
			{
				return LOWER_EQUAL;
			}
			if (name.Equals(EQUAL.name))
			{
				return EQUAL;
			}
			if (name.Equals(GREATER_EQUAL.name))
			{
				return GREATER_EQUAL;
			}
			if (name.Equals(GREATER.name))
			{
				return GREATER;
			}
			if (name.Equals(UNEQUAL.name))
			{
				return UNEQUAL;
			}
			throw new System.ArgumentException("No Condition value found for name " + name);
		}
		/// <summary>
		/// Matches the symbol exactly: byXMLName("&lt;=") gives LOWER_EQUAL, and "unset" gives
		/// UNSET.
		/// </summary>
		public static Condition byXMLName(string XMLName)
		{
			if (XMLName.Equals(UNSET.XMLName))
			{
				return UNSET;
			}
			if (XMLName.Equals(LOWER.XMLName))
			{
				return LOWER;
			}
			if (XMLName.Equals(LOWER_EQUAL.XMLName))
			{
				return LOWER_EQUAL;
			}
			if (XMLName.Equals(EQUAL.XMLName))
			{
				return EQUAL;
			}
			if (XMLName.Equals(GREATER_EQUAL.XMLName))
			{
				return GREATER_EQUAL;
			}
			if (XMLName.Equals(GREATER.XMLName))
			{
				return GREATER;
			}
			if (XMLName.Equals(UNEQUAL.XMLName))
			{
				return UNEQUAL;
			}
			throw new System.ArgumentException("No Condition value found for XMLName " + XMLName);
		}
		/// <summary>
		/// Static initializers run in textual order, so this must stay below the constants or the
		/// vector would hold nulls.
		/// </summary>
		private static flash.Vector<Condition> sEnumValues = makeEnumValues();
		private static flash.Vector<Condition> makeEnumValues()
		{
			flash.Vector<Condition> v = new flash.Vector<Condition>(7);
			v[0] = UNSET;
			v[1] = LOWER;
			v[2] = LOWER_EQUAL;
			v[3] = EQUAL;
			v[4] = GREATER_EQUAL;
			v[5] = GREATER;
			v[6] = UNEQUAL;
			return v;
		}
		/// <summary>
		/// Returns the same cached vector on every call, indexed by ordinal.
		/// </summary>
		public static flash.Vector<Condition> values()
		{
			return sEnumValues;
		}
		public override string toString()
		{
			return name;
		}
		public string name
		{
			get {return _name; }
		}
		public int ordinal
		{
			get {return _ordinal; }
		}
		public string XMLName
		{
			get {return __xMLName; }
		}
		public System.Type serializationType()
		{
			return typeof (Condition);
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
