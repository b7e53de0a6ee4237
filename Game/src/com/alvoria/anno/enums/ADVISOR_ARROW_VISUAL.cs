/*
 * Numbers the eight advisor arrow directions from 0 and maps them to and from names such as "up"
 * or "rightDown". parse finds a number by asking toString for the name of every index below
 * ARROW_VISUAL_NOF. Because of this, each new direction needs both a constructor line before NOF
 * and a branch in toString.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class ADVISOR_ARROW_VISUAL
    {
        /// <summary>
        /// Running counter read and incremented once per constant in the static constructor.
        /// </summary>
        private static int nr;
        public static readonly int ARROW_VISUAL_UP;
        public static readonly int ARROW_VISUAL_RIGHT;
        public static readonly int ARROW_VISUAL_DOWN;
        public static readonly int ARROW_VISUAL_LEFT;
        public static readonly int ARROW_VISUAL_RIGHT_UP;
        public static readonly int ARROW_VISUAL_RIGHT_DOWN;
        public static readonly int ARROW_VISUAL_LEFT_DOWN;
        public static readonly int ARROW_VISUAL_LEFT_UP;
        /// <summary>
        /// Equals 8, the count of real directions. parse also uses it as its "not found" result.
        /// </summary>
        public static readonly int ARROW_VISUAL_NOF;

        /// <summary>
        /// Unknown ints, including ARROW_VISUAL_NOF itself, fall through to string.Empty.
        /// </summary>
        public static string toString(int _type)
        {
            if (_type == ARROW_VISUAL_UP)
            {
                return "up";
            }
            if (_type == ARROW_VISUAL_RIGHT)
            {
                return "right";
            }
            if (_type == ARROW_VISUAL_DOWN)
            {
                return "down";
            }
            if (_type == ARROW_VISUAL_LEFT)
            {
                return "left";
            }
            if (_type == ARROW_VISUAL_RIGHT_UP)
            {
                return "rightUp";
            }
            if (_type == ARROW_VISUAL_RIGHT_DOWN)
            {
                return "rightDown";
            }
            if (_type == ARROW_VISUAL_LEFT_DOWN)
            {
                return "leftDown";
            }
            if (_type == ARROW_VISUAL_LEFT_UP)
            {
                return "leftUp";
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first index whose toString equals the input under exact, case-sensitive
        /// comparison. "leftDown" yields 6. Input such as "LeftDown", an empty string or null
        /// yields 8.
        /// </summary>
        public static int parse(string s_string)
        {
            for (int i = 0; i < ARROW_VISUAL_NOF; i++)
            {
                if (s_string == toString(i))
                {
                    return i;
                }
            }
            // A result of 8 means no direction matched, so callers must treat it as invalid rather
            // than as a direction.
            return ARROW_VISUAL_NOF;
        }

        /// <summary>
        /// Assigns UP=0, RIGHT=1, DOWN=2, LEFT=3, RIGHT_UP=4, RIGHT_DOWN=5, LEFT_DOWN=6, LEFT_UP=7
        /// and NOF=8 in declaration order.
        /// </summary>
        static ADVISOR_ARROW_VISUAL()
        {
            ARROW_VISUAL_UP = nr++;
            ARROW_VISUAL_RIGHT = nr++;
            ARROW_VISUAL_DOWN = nr++;
            ARROW_VISUAL_LEFT = nr++;
            ARROW_VISUAL_RIGHT_UP = nr++;
            ARROW_VISUAL_RIGHT_DOWN = nr++;
            ARROW_VISUAL_LEFT_DOWN = nr++;
            ARROW_VISUAL_LEFT_UP = nr++;
            ARROW_VISUAL_NOF = nr++;
        }
    }
}
