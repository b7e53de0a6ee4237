/*
 * Enumerates three behavior kinds, SHIP, BUILDING and HAUNTED_HOUSE, as singleton instances keyed
 * by name, ordinal and persistId. There is one lookup per key, and each throws ArgumentException
 * on no match. BaseLocationBehaviorVO writes these by ordinal and restores them with byOrdinal, so
 * each constant's ordinal is part of that stream format. Duplication returns the same instance.
 */
using FluorineFx.AMF3;
using flash;
using System;

namespace com.alvoria.anno.quest.behavior
{
    public class BehaviorTypes : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        private readonly string _name;
        private readonly int _ordinal;
        private readonly int __persistId;

        /// <summary>
        /// Ordinal and persistId differ by one: ordinal 0 and persistId 1 both mean SHIP, so the
        /// two lookups cannot be used interchangeably.
        /// </summary>
        public static readonly BehaviorTypes SHIP = new BehaviorTypes("SHIP", 0, 1);
        public static readonly BehaviorTypes BUILDING = new BehaviorTypes("BUILDING", 1, 2);
        public static readonly BehaviorTypes HAUNTED_HOUSE = new BehaviorTypes("HAUNTED_HOUSE", 2, 3);

        /// <summary>
        /// Must stay after the constants, since static initializers run in textual order and
        /// makeEnumValues would otherwise read nulls.
        /// </summary>
        private static readonly Vector<BehaviorTypes> sEnumValues = makeEnumValues();

        private BehaviorTypes(string name, int ordinal, int persistId)
        {
            _name = name;
            _ordinal = ordinal;
            __persistId = persistId;
        }

        /// <summary>
        /// Checks in declaration order: byOrdinal(2) gives HAUNTED_HOUSE, while 3 or a negative
        /// value throws.
        /// </summary>
        public static BehaviorTypes byOrdinal(int ordinal)
        {
            if (ordinal == SHIP.ordinal)
            {
                return SHIP;
            }
            if (ordinal == BUILDING.ordinal)
            {
                return BUILDING;
            }
            if (ordinal == HAUNTED_HOUSE.ordinal)
            {
                return HAUNTED_HOUSE;
            }

            throw new System.ArgumentException("No BehaviorTypes value found for ordinal " + ordinal);
        }

        /// <summary>
        /// Uses case-sensitive string.Equals, so "ship" throws while "SHIP" matches; a null name
        /// throws NullReferenceException.
        /// </summary>
        public static BehaviorTypes byName(string name)
        {
            if (name.Equals(SHIP.name))
            {
                return SHIP;
            }
            if (name.Equals(BUILDING.name))
            {
                return BUILDING;
            }
            if (name.Equals(HAUNTED_HOUSE.name))
            {
                return HAUNTED_HOUSE;
            }

            throw new System.ArgumentException("No BehaviorTypes value found for name " + name);
        }

        /// <summary>
        /// Zero is not a valid key: byPersistId(0) throws, and byPersistId(3) gives HAUNTED_HOUSE.
        /// </summary>
        public static BehaviorTypes byPersistId(int persistId)
        {
            if (persistId == SHIP.persistId)
            {
                return SHIP;
            }
            if (persistId == BUILDING.persistId)
            {
                return BUILDING;
            }
            if (persistId == HAUNTED_HOUSE.persistId)
            {
                return HAUNTED_HOUSE;
            }

            throw new System.ArgumentException("No BehaviorTypes value found for persistId " + persistId);
        }

        /// <summary>
        /// Index equals ordinal, so values()[1] is BUILDING; adding a constant means growing the
        /// size and adding a slot here.
        /// </summary>
        private static Vector<BehaviorTypes> makeEnumValues()
        {
            Vector<BehaviorTypes> result = new Vector<BehaviorTypes>(3);
            result[0] = SHIP;
            result[1] = BUILDING;
            result[2] = HAUNTED_HOUSE;
            return result;
        }

        public static Vector<BehaviorTypes> values()
        {
            return sEnumValues;
        }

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

        public int persistId
        {
            get
            {
                return __persistId;
            }
        }

        public Type serializationType()
        {
            return typeof(BehaviorTypes);
        }

        /// <summary>
        /// Constants are shared singletons, so duplicate returns this and isDuplicated is false.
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
