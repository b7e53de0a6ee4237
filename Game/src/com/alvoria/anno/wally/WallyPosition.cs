/*
 * Defines a closed set of six wally position values. Each is a shared singleton with an upper-case
 * name, an ordinal from 0 to 5 and a lower-case XML name. Lookups by ordinal, name or XML name
 * compare against each constant in turn and throw ArgumentException when nothing matches. The
 * constructor is private and duplicate() returns the same instance, so a reference comparison is
 * enough to identify a position.
 */
using FluorineFx.AMF3;
using System;
using UnityEngine;

namespace com.alvoria.anno.wally
{
    public class WallyPosition : flash.Object , IExternalizable, Duplicable, VODynamicType
	{
		public static readonly WallyPosition STREET = new WallyPosition("STREET", 0, "street");
		public static readonly WallyPosition UNBLOCKED = new WallyPosition("UNBLOCKED", 1, "unblocked");
		public static readonly WallyPosition WATER = new WallyPosition("WATER", 2, "water");
		public static readonly WallyPosition SAND = new WallyPosition("SAND", 3, "sand");
		public static readonly WallyPosition RIVER = new WallyPosition("RIVER", 4, "river");
		public static readonly WallyPosition GRID = new WallyPosition("GRID", 5, "grid");

        /// <summary>
        /// This field must stay below the six constants, because static initializers run in textual
        /// order and makeEnumValues would otherwise store nulls.
        /// </summary>
        private static readonly flash.Vector<WallyPosition> sEnumValues = makeEnumValues();

        /// <summary>
        /// Example: byOrdinal(3) returns SAND, while 6 or -1 throws ArgumentException.
        /// </summary>
        public static WallyPosition byOrdinal(int ordinal)
        {
            if (ordinal == WallyPosition.STREET.ordinal)
            {
                return WallyPosition.STREET;
            }
            if (ordinal == WallyPosition.UNBLOCKED.ordinal)
            {
                return WallyPosition.UNBLOCKED;
            }
            if (ordinal == WallyPosition.WATER.ordinal)
            {
                return WallyPosition.WATER;
            }
            if (ordinal == WallyPosition.SAND.ordinal)
            {
                return WallyPosition.SAND;
            }
            if (ordinal == WallyPosition.RIVER.ordinal)
            {
                return WallyPosition.RIVER;
            }
            if (ordinal == WallyPosition.GRID.ordinal)
            {
                return WallyPosition.GRID;
            }
            throw new ArgumentException("No WallyPosition value found for ordinal " + ordinal);
        }
        /// <summary>
        /// Matching is exact and case-sensitive against the upper-case name, so "SAND" returns SAND
        /// while "sand" throws; a null name fails on the Equals call before any match is tried.
        /// </summary>
        public static WallyPosition byName(String name)
        {
            if (name.Equals(WallyPosition.STREET.name))
            {
                return WallyPosition.STREET;
            }
            if (name.Equals(WallyPosition.UNBLOCKED.name))
            {
                return WallyPosition.UNBLOCKED;
            }
            if (name.Equals(WallyPosition.WATER.name))
            {
                return WallyPosition.WATER;
            }
            if (name.Equals(WallyPosition.SAND.name))
            {
                return WallyPosition.SAND;
            }
            if (name.Equals(WallyPosition.RIVER.name))
            {
                return WallyPosition.RIVER;
            }
            if (name.Equals(WallyPosition.GRID.name))
            {
                return WallyPosition.GRID;
            }
            throw new ArgumentException("No WallyPosition value found for name " + name);
        }
        /// <summary>
        /// Matches against the lower-case XML names instead, so "river" returns RIVER and "RIVER"
        /// throws.
        /// </summary>
        public static WallyPosition byXMLName(String XMLName)
        {
            if (XMLName.Equals(WallyPosition.STREET.XMLName))
            {
                return WallyPosition.STREET;
            }
            if (XMLName.Equals(WallyPosition.UNBLOCKED.XMLName))
            {
                return WallyPosition.UNBLOCKED;
            }
            if (XMLName.Equals(WallyPosition.WATER.XMLName))
            {
                return WallyPosition.WATER;
            }
            if (XMLName.Equals(WallyPosition.SAND.XMLName))
            {
                return WallyPosition.SAND;
            }
            if (XMLName.Equals(WallyPosition.RIVER.XMLName))
            {
                return WallyPosition.RIVER;
            }
            if (XMLName.Equals(WallyPosition.GRID.XMLName))
            {
                return WallyPosition.GRID;
            }
            throw new ArgumentException("No WallyPosition value found for XMLName " + XMLName);
        }

        private static flash.Vector<WallyPosition> makeEnumValues()
        {
            // Each slot index equals that constant's ordinal, so values()[n] gives the same result
            // as byOrdinal(n) for n from 0 to 5.
            flash.Vector<WallyPosition> values = new flash.Vector<WallyPosition>(6);
            values[0] = WallyPosition.STREET;
			values[1] = WallyPosition.UNBLOCKED;
			values[2] = WallyPosition.WATER;
			values[3] = WallyPosition.SAND;
			values[4] = WallyPosition.RIVER;
			values[5] = WallyPosition.GRID;

            return values;
        }

        /// <summary>
        /// Returns the one cached vector rather than a copy, so a caller that writes into it
        /// changes what every later caller sees.
        /// </summary>
        public static flash.Vector<WallyPosition> values()
        {
            return WallyPosition.sEnumValues;
        }

        private readonly String _name;
        private readonly int _ordinal;
        private readonly String __xMLName;
        /// <summary>
        /// Private, so the six constants remain the only instances.
        /// </summary>
        private WallyPosition(String name, int ordinal, String XMLName) : base()
        {
            _name = name;
            _ordinal = ordinal;
			__xMLName = XMLName;
        }

        /// <summary>
        /// Gives the upper-case name, for example "GRID", not the XML name.
        /// </summary>
        public override String toString()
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
        
		public String XMLName
        {
            get
            {
                return __xMLName;
            }
        }
        
        public Type serializationType()
        {
            return typeof(WallyPosition);
        }

        /// <summary>
        /// Duplicating yields the same singleton, so identity comparisons still hold on copies of
        /// objects that hold a position.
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
