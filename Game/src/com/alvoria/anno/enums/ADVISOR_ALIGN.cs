/*
 * Numbers the advisor alignments from 0 upward and converts them to and from lower-camel-case
 * names. parse walks every value below NOF through toString, so the two methods must stay in step.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class ADVISOR_ALIGN
    {
        /// <summary>
        /// Counter used only by the static constructor. Each nr++ hands out the current value and
        /// then raises it, so the order of the assignments fixes every constant.
        /// </summary>
        private static int nr;
        public static readonly int LEFT;
        public static readonly int TOP;
        public static readonly int LEFT_TOP;
        public static readonly int RIGHT;
        public static readonly int BOTTOM;
        public static readonly int RIGHT_BOTTOM;
        /// <summary>
        /// Equals the number of real alignments (6). It is also the value parse returns when no
        /// name matches.
        /// </summary>
        public static readonly int NOF;

        /// <summary>
        /// Compares against each constant in turn. Any int with no name, NOF included, gives
        /// string.Empty.
        /// </summary>
        public static string toString(int _type)
        {
            if (_type == LEFT)
            {
                return "left";
            }
            if (_type == TOP)
            {
                return "top";
            }
            if (_type == LEFT_TOP)
            {
                return "leftTop";
            }
            if (_type == RIGHT)
            {
                return "right";
            }
            if (_type == BOTTOM)
            {
                return "bottom";
            }
            if (_type == RIGHT_BOTTOM)
            {
                return "rightBottom";
            }
            return string.Empty;
        }

        /// <summary>
        /// Linear search over 0..NOF-1 using toString. For example, "leftTop" matches at i = 2. The
        /// match is case-sensitive, and an empty string never matches, because no valid index maps
        /// to string.Empty.
        /// </summary>
        public static int parse(string s_string)
        {
            for (int i = 0; i < NOF; i++)
            {
                if (s_string == toString(i))
                {
                    return i;
                }
            }
            return NOF;
        }

        /// <summary>
        /// Gives LEFT=0, TOP=1, LEFT_TOP=2, RIGHT=3, BOTTOM=4, RIGHT_BOTTOM=5 and NOF=6. parse
        /// relies on these being consecutive from 0, so a new alignment must be inserted before
        /// NOF.
        /// </summary>
        static ADVISOR_ALIGN()
        {
            LEFT = nr++;
            TOP = nr++;
            LEFT_TOP = nr++;
            RIGHT = nr++;
            BOTTOM = nr++;
            RIGHT_BOTTOM = nr++;
            NOF = nr++;
        }
    }
}
