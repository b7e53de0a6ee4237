/*
 * Numbers cursor placement results from 0 upward, with no lookup methods. OK is 0. The blocking
 * reasons sit between the BLOCKING_START (1) and BLOCKING_END (19) markers, and the non-blocking
 * results follow END, up to UNDEFINED (27).
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public class CURSOR_VALID
    {
        private static int nr;
        /// <summary>
        /// Values are read-only after the static constructor runs. Because they are static readonly
        /// rather than const, other code reads them at run time instead of copying them in.
        /// </summary>
        public static readonly int OK;
        public static readonly int BLOCKING_START;
        public static readonly int BLOCKING_GENERAL;
        public static readonly int BLOCKING_BLOCKED_BY_ADVISOR;
        public static readonly int BLOCKING_STREET_GENERAL;
        public static readonly int BLOCKING_DEPOSIT_BUILDING_IS_ALREADY_THERE;
        public static readonly int BLOCKING_DEPOSIT_BUILDING_PLACE_BLOCKED;
        public static readonly int BLOCKING_DEPOSIT_BUILDING_PLACE_BLOCKED_WRONG_TYPE;
        public static readonly int BLOCKING_OUT_OF_RANGE;
        public static readonly int BLOCKING_BLOCKED_BY_STREET;
        public static readonly int BLOCKING_BLOCKED_BY_GROUND;
        public static readonly int BLOCKING_MOVE_OBJECT_BLOCKED_BY_GROUND;
        public static readonly int BLOCKING_NO_FIELDTYPES_BLOCKED_BY_GROUND;
        public static readonly int BLOCKING_FIELD_DISTANCE_TO_FAR;
        public static readonly int BLOCKING_COVERED_WITH_FOG;
        public static readonly int BLOCKING_STREET_COVERED_WITH_FOG;
        public static readonly int BLOCKING_MOVE_OBJECT_INVALID_FIELDTYPES;
        public static readonly int BLOCKING_INVALID_FIELDTYPES;
        public static readonly int BLOCKING_BLOCKED_BY_MOVE_GHOST_BUILDING;
        /// <summary>
        /// Marker value 19. Every blocking reason is declared between BLOCKING_START and this line,
        /// so its value falls in the range 2 to 18.
        /// </summary>
        public static readonly int BLOCKING_END;
        public static readonly int APPLY_BUFF_NO_BUILDING_AT_POSITION;
        public static readonly int ILLEGAL_POS;
        public static readonly int BUILDING_NOT_BUILDABLE_ON_OTHER_ISLANDS;
        public static readonly int BUILDING_IS_NOT_PART_OF_BUILDING_GROUP;
        public static readonly int ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE;
        public static readonly int ERASE_SHIP_SHIP_IS_NOT_ERASABLE;
        public static readonly int EDITOR_PLACE_ALLOCATED_WITH_BUILDING;
        public static readonly int UNDEFINED;

        /// <summary>
        /// Each nr++ gives the next integer in declaration order. Inserting a line shifts the value
        /// of every constant below it, so a new blocking reason belongs before BLOCKING_END to stay
        /// inside the marker range.
        /// </summary>
        static CURSOR_VALID()
        {
            OK = nr++;
            BLOCKING_START = nr++;
            BLOCKING_GENERAL = nr++;
            BLOCKING_BLOCKED_BY_ADVISOR = nr++;
            BLOCKING_STREET_GENERAL = nr++;
            BLOCKING_DEPOSIT_BUILDING_IS_ALREADY_THERE = nr++;
            BLOCKING_DEPOSIT_BUILDING_PLACE_BLOCKED = nr++;
            BLOCKING_DEPOSIT_BUILDING_PLACE_BLOCKED_WRONG_TYPE = nr++;
            BLOCKING_OUT_OF_RANGE = nr++;
            BLOCKING_BLOCKED_BY_STREET = nr++;
            BLOCKING_BLOCKED_BY_GROUND = nr++;
            BLOCKING_MOVE_OBJECT_BLOCKED_BY_GROUND = nr++;
            BLOCKING_NO_FIELDTYPES_BLOCKED_BY_GROUND = nr++;
            BLOCKING_FIELD_DISTANCE_TO_FAR = nr++;
            BLOCKING_COVERED_WITH_FOG = nr++;
            BLOCKING_STREET_COVERED_WITH_FOG = nr++;
            BLOCKING_MOVE_OBJECT_INVALID_FIELDTYPES = nr++;
            BLOCKING_INVALID_FIELDTYPES = nr++;
            BLOCKING_BLOCKED_BY_MOVE_GHOST_BUILDING = nr++;
            BLOCKING_END = nr++;
            APPLY_BUFF_NO_BUILDING_AT_POSITION = nr++;
            ILLEGAL_POS = nr++;
            BUILDING_NOT_BUILDABLE_ON_OTHER_ISLANDS = nr++;
            BUILDING_IS_NOT_PART_OF_BUILDING_GROUP = nr++;
            ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE = nr++;
            ERASE_SHIP_SHIP_IS_NOT_ERASABLE = nr++;
            EDITOR_PLACE_ALLOCATED_WITH_BUILDING = nr++;
            UNDEFINED = nr++;
        }
    }
}
