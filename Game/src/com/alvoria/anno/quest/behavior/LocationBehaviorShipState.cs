/*
 * Represents three ship states, ENTERING, WAITING and LEAVING, as singleton instances keyed by
 * name, ordinal and persistsId. Each key has a lookup that scans the constants in declaration
 * order and throws ArgumentException when none match. The values vector is built once during
 * static initialization with each constant at its ordinal. Duplicating a state hands back the same
 * instance.
 */
using FluorineFx.AMF3;
using flash;
using System;

namespace com.alvoria.anno.quest.behavior
{
    public class LocationBehaviorShipState : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        private readonly string _name;
        private readonly int _ordinal;
        private readonly int __persistsId;

        /// <summary>
        /// Ordinals run from 0 to 2 and persistsIds from 1 to 3, so ordinal 1 and persistsId 2 both
        /// mean WAITING.
        /// </summary>
        public static readonly LocationBehaviorShipState ENTERING = new LocationBehaviorShipState("ENTERING", 0, 1);
        public static readonly LocationBehaviorShipState WAITING = new LocationBehaviorShipState("WAITING", 1, 2);
        public static readonly LocationBehaviorShipState LEAVING = new LocationBehaviorShipState("LEAVING", 2, 3);

        /// <summary>
        /// Kept after the constants because static initializers run in textual order; declared
        /// earlier, makeEnumValues would fill the vector with nulls.
        /// </summary>
        private static readonly Vector<LocationBehaviorShipState> sEnumValues = makeEnumValues();

        private LocationBehaviorShipState(string name, int ordinal, int persistsId)
        {
            _name = name;
            _ordinal = ordinal;
            __persistsId = persistsId;
        }

        /// <summary>
        /// byOrdinal(1) gives WAITING; any value outside 0 to 2 reaches the throw.
        /// </summary>
        public static LocationBehaviorShipState byOrdinal(int ordinal)
        {
            if (ordinal == ENTERING.ordinal)
            {
                return ENTERING;
            }
            if (ordinal == WAITING.ordinal)
            {
                return WAITING;
            }
            if (ordinal == LEAVING.ordinal)
            {
                return LEAVING;
            }

            throw new System.ArgumentException("No LocationBehaviorShipState value found for ordinal " + ordinal);
        }

        /// <summary>
        /// Comparison is case-sensitive through string.Equals, so "waiting" throws; a null name
        /// throws NullReferenceException on the first Equals.
        /// </summary>
        public static LocationBehaviorShipState byName(string name)
        {
            if (name.Equals(ENTERING.name))
            {
                return ENTERING;
            }
            if (name.Equals(WAITING.name))
            {
                return WAITING;
            }
            if (name.Equals(LEAVING.name))
            {
                return LEAVING;
            }

            throw new System.ArgumentException("No LocationBehaviorShipState value found for name " + name);
        }

        /// <summary>
        /// Zero matches nothing and throws; byPersistsId(1) gives ENTERING.
        /// </summary>
        public static LocationBehaviorShipState byPersistsId(int persistsId)
        {
            if (persistsId == ENTERING.persistsId)
            {
                return ENTERING;
            }
            if (persistsId == WAITING.persistsId)
            {
                return WAITING;
            }
            if (persistsId == LEAVING.persistsId)
            {
                return LEAVING;
            }

            throw new System.ArgumentException("No LocationBehaviorShipState value found for persistsId " + persistsId);
        }

        /// <summary>
        /// Places each constant at the index equal to its ordinal, so values()[2] is LEAVING.
        /// </summary>
        private static Vector<LocationBehaviorShipState> makeEnumValues()
        {
            Vector<LocationBehaviorShipState> result = new Vector<LocationBehaviorShipState>(3);
            result[0] = ENTERING;
            result[1] = WAITING;
            result[2] = LEAVING;
            return result;
        }

        public static Vector<LocationBehaviorShipState> values()
        {
            return sEnumValues;
        }

        /// <summary>
        /// Returns the upper-case name, such as "LEAVING", which byName accepts, so toString and
        /// byName round-trip.
        /// </summary>
        public override string toString()
        {
            return _name;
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

        public int persistsId
        {
            get
            {
                return __persistsId;
            }
        }

        public Type serializationType()
        {
            return typeof(LocationBehaviorShipState);
        }

        /// <summary>
        /// States are shared singletons, so duplicate returns this and isDuplicated stays false.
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
