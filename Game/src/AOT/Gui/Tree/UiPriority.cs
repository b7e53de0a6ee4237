using System;
using System.Collections.Generic;

namespace AOT.Gui.Tree
{
    /// <summary>
    /// Maps priority names to and from ints. Unknown names map to INVALID, which is 0.
    /// </summary>
    public class UiPriority
    {
        public enum Value
        {
            INVALID = 0,
            WAITING = 1,
            INFO = 2,
            MODAL = 3,
            BUILDING = 4,
            ERROR = 5,
        }
        private static readonly Dictionary<int,string> VAL_TO_NAME;
        private static readonly Dictionary<string,int> NAME_TO_VAL;

        /**
         * Static constructor.
         *
         * Initialize bi-directional look-up tables of enumeration
         * values to string names.
         */
        static UiPriority()
        {
            VAL_TO_NAME = new Dictionary<int,string>();
            NAME_TO_VAL = new Dictionary<string,int>();

            // Add throws on duplicates, so each enum entry needs a distinct name and a distinct
            // numeric value.
            foreach (var i in Enum.GetValues(typeof(Value)))
            {
                VAL_TO_NAME.Add((int)i, i.ToString());
                NAME_TO_VAL.Add(i.ToString(), (int)i);
            }
        }

        /**
         * Get the integer value to the named <code>Value</code>.
         * 
         * @param val one of the values in this class.
         */
        public static int get(Value val)
        {
            return (int)val;
        }

        /**
         * Get the value with the given string to int mapping.
         * 
         * @param name a string mapped to one of the enumeration values in this class.
         */
        public static Value get(string name)
        {
            int retval;

            // The lookup is case-sensitive: "modal" does not find MODAL. A null name throws.
            if (NAME_TO_VAL.TryGetValue(name, out retval) == true)
            {
                return (Value)retval;
            }

            return Value.INVALID;
        }
    } // UiPriority
}
