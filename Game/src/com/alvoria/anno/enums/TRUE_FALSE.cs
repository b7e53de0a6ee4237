/*
 * Converts between bool and the exact strings "true" and "false".
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class TRUE_FALSE
    {
        public static string toString(bool _type)
        {
            if (_type)
            {
                return "true";
            }
            return "false";
        }

        /// <summary>
        /// Only the exact lowercase "true" gives true. "false", "True", an empty string, null and
        /// any other text all give false, so unrecognised input cannot be told apart from "false".
        /// </summary>
        public static bool parse(string s_string)
        {
            if (s_string == toString(true))
            {
                return true;
            }
            if (s_string == toString(false))
            {
                return false;
            }
            // Reached for every string other than the two known names.
            return false;
        }
    }
}
