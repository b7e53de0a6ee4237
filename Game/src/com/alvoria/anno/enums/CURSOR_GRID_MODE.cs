/*
 * Plain numbering of cursor grid modes. A static constructor assigns SET_BUILDING=0, SET_STREET=1,
 * SET_BACKGROUND=2, SET_FREEPOS=3 and UNDEFINED=4.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class CURSOR_GRID_MODE
    {
        private static int nr;
        public static readonly int SET_BUILDING;
        public static readonly int SET_STREET;
        public static readonly int SET_BACKGROUND;
        public static readonly int SET_FREEPOS;
        public static readonly int UNDEFINED;

        /// <summary>
        /// The order of these lines is the only source of the values, so reordering them changes
        /// every later mode number.
        /// </summary>
        static CURSOR_GRID_MODE()
        {
            SET_BUILDING = nr++;
            SET_STREET = nr++;
            SET_BACKGROUND = nr++;
            SET_FREEPOS = nr++;
            UNDEFINED = nr++;
        }
    }
}
