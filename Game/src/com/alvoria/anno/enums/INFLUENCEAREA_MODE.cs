/*
 * Numbers influence-area modes with static field initializers instead of a static constructor. The
 * values are 0 to 3 in declaration order.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public class INFLUENCEAREA_MODE
    {
        /// <summary>
        /// Static initializers run in textual order, so nr must stay above the mode fields.
        /// Otherwise they would read it before it is set to 0.
        /// </summary>
        private static int nr = 0;
        public static readonly int PLAYER_IS_IN_SET_BUILDING_MODE = nr++;
        public static readonly int PLAYER_HAS_SET_A_BUILDING = nr++;
        public static readonly int PLAYER_HAS_ERASED_A_BUILDING = nr++;
        public static readonly int PLAYER_IS_IN_SELECT_BUILDING_MODE = nr++;
    }
}
