/*
 * Enum-style class with exactly two shared instances, GRID (ordinal 0) and MOUSE (ordinal 1),
 * found by ordinal or by name and listed by values(). The constructor is private, so identity
 * stands for the value: duplicate returns the same instance, and equality compares ordinals.
 */
using System;

namespace com.alvoria.anno.notification
{
    public class FlyoutStartPoint : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, IEquatable<FlyoutStartPoint>
    {
        private readonly string _name;
        private readonly int _ordinal;

        private FlyoutStartPoint(string name, int ordinal)
        {
            _name = name;
            _ordinal = ordinal;
        }

        public static readonly FlyoutStartPoint GRID = new FlyoutStartPoint("GRID", 0);
        public static readonly FlyoutStartPoint MOUSE = new FlyoutStartPoint("MOUSE", 1);

        /// <summary>
        /// Static initializers run in textual order, so this must stay below GRID and MOUSE; moved
        /// above them, makeEnumValues would store two nulls.
        /// </summary>
        private static readonly flash.Vector<FlyoutStartPoint> sEnumValues = makeEnumValues();

        public bool Equals(FlyoutStartPoint other)
        {
            return this.ordinal == other.ordinal;
        }

        public static FlyoutStartPoint byOrdinal(int ordinal)
        {
            if (ordinal == GRID.ordinal) return GRID;
            if (ordinal == MOUSE.ordinal) return MOUSE;
            // Any ordinal other than 0 or 1 throws.
            throw new ArgumentException("No FlyoutStartPoint value found for ordinal " + ordinal.ToString());
        }

        public static FlyoutStartPoint byName(string name)
        {
            // The match is case-sensitive, so "grid" throws ArgumentException.
            if (name.Equals(GRID.name)) return GRID;
            if (name.Equals(MOUSE.name)) return MOUSE;
            throw new ArgumentException("No FlyoutStartPoint value found for name " + name);
        }

        private static flash.Vector<FlyoutStartPoint> makeEnumValues()
        {
            var enumValues = new flash.Vector<FlyoutStartPoint>(2);
            enumValues[0] = GRID;
            enumValues[1] = MOUSE;
            return enumValues;
        }

        /// <summary>
        /// The order matches the ordinals: index 0 is GRID and index 1 is MOUSE.
        /// </summary>
        public static flash.Vector<FlyoutStartPoint> values()
        {
            return sEnumValues;
        }

        public override string toString()
        {
            return name;
        }

        public string name { get { return _name; } }
        public int ordinal { get { return _ordinal; } }

        public System.Type serializationType()
        {
            return typeof(FlyoutStartPoint);
        }

        public VODynamicType duplicate()
        {
            // Both fields are readonly and the instances are shared, so duplicating returns the
            // same instance and isDuplicated reports false.
            return this;
        }

        public bool isDuplicated()
        {
            return false;
        }

        public void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
        }

        public void readExternal(FluorineFx.AMF3.IDataInput input)
        {
        }
    }
}
