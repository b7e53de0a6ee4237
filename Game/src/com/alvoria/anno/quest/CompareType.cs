/*
 * Enum-style set of nine comparison kinds, each with a constant name, an ordinal from 0 to 8 and
 * an XML name. The static fields hold the only instances, so lookups by ordinal, name or XML name
 * return those same objects and throw ArgumentException when nothing matches. duplicate returns
 * the instance itself, and the AMF3 methods read and write no bytes.
 */
using System;
using flash.utils;
using flash.net;
using flash;
using flash.display;
using flash.events;
using com.alvoria.anno.quest;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
namespace com.alvoria.anno.quest{
    public class CompareType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, System.IEquatable<CompareType>
	{
		
		

        private readonly string _name;
        private readonly int _ordinal;
        private readonly string __xMLName;
		
		/// <summary>
		/// Private, so the nine static fields below are the only instances.
		/// </summary>
		private CompareType(string name, int ordinal, string XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
		}
		
		public static readonly CompareType UNSET = new CompareType("UNSET", 0, "Unset");
		
		public static readonly CompareType EXACT = new CompareType("EXACT", 1, "exact");
		
		public static readonly CompareType CONTAINS = new CompareType("CONTAINS", 2, "contains");
		
		public static readonly CompareType LOWER= new CompareType("LOWER", 3, "lower");
		
		public static readonly CompareType LOWER_EQUAL = new CompareType("LOWER_EQUAL", 4, "lower_equal");
		
		public static readonly CompareType EQUAL = new CompareType("EQUAL", 5, "equal");
		
		public static readonly CompareType GREATER_EQUAL = new CompareType("GREATER_EQUAL", 6, "greater_equal");
		
		public static readonly CompareType GREATER = new CompareType("GREATER", 7, "greater");
		
		public static readonly CompareType UNEQUAL = new CompareType("UNEQUAL", 8, "unequal");
		
		
		/// <summary>
		/// Declared after the nine constants because static initializers run in textual order;
		/// placed above them, makeEnumValues would store nulls.
		/// </summary>
		private static readonly flash.Vector<CompareType> sEnumValues = makeEnumValues();

        /// <summary>
        /// Compares ordinals only, so EQUAL against EQUAL is true and EQUAL against UNEQUAL is
        /// false (5 against 8).
        /// </summary>
        public bool Equals(CompareType other)
        {

            return ordinal == other.ordinal;

        }
		
		
		/// <summary>
		/// Checks each constant in ordinal order, so 5 returns EQUAL; any value outside 0 to 8
		/// throws.
		/// </summary>
		public static CompareType byOrdinal(int ordinal)
		{
			if (ordinal == UNSET.ordinal)
			{
				return UNSET;
			}
			if (ordinal == EXACT.ordinal)
			{
				return EXACT;
			}
			if (ordinal == CONTAINS.ordinal)
			{
				return CONTAINS;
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
			throw new System.ArgumentException("No CompareType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Matches the upper-case constant name with case-sensitive string equality, so "lower"
		/// throws while "LOWER" returns LOWER.
		/// </summary>
		public static CompareType byName(string name)
		{
			if (name.Equals(UNSET.name))
			{
				return UNSET;
			}
			if (name.Equals(EXACT.name))
			{
				return EXACT;
			}
			if (name.Equals(CONTAINS.name))
			{
				return CONTAINS;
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
			throw new System.ArgumentException("No CompareType value found for name " + name);
		}
		
		/// <summary>
		/// XML names are lower case except UNSET's "Unset"; matching is case-sensitive, so "unset"
		/// throws.
		/// </summary>
		public static CompareType byXMLName(string XMLName)
		{
			if (XMLName.Equals(UNSET.XMLName))
			{
				return UNSET;
			}
			if (XMLName.Equals(EXACT.XMLName))
			{
				return EXACT;
			}
			if (XMLName.Equals(CONTAINS.XMLName))
			{
				return CONTAINS;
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
			throw new System.ArgumentException("No CompareType value found for XMLName " + XMLName);
		}
		
		
		
		
		private static flash.Vector<CompareType> makeEnumValues()
		{
			 flash.Vector<CompareType> enumList = new  flash.Vector<CompareType>(9);
			enumList[0] = UNSET;
			enumList[1] = EXACT;
			enumList[2] = CONTAINS;
			enumList[3] = LOWER;
			enumList[4] = LOWER_EQUAL;
			enumList[5] = EQUAL;
			enumList[6] = GREATER_EQUAL;
			enumList[7] = GREATER;
			enumList[8] = UNEQUAL;
			return enumList;
		}

		/// <summary>
		/// Returns the shared vector itself, indexed by ordinal; a change made by one caller is
		/// seen by every later caller.
		/// </summary>
		public static flash.Vector<CompareType> values()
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
		
		public string XMLName
		{
			get
			{
				return __xMLName;
			}
		}


        public Type serializationType()
        {
            return typeof(CompareType);
        }

        /// <summary>
        /// Returns this rather than a copy, and isDuplicated reports false, so every value stays
        /// one of the nine instances.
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
        /// Writes nothing, and readExternal consumes nothing, so the two stay in step.
        /// </summary>
        public void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            
        }

        public void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            
        }
	}
}
