/*
 * Parses a UiButton from its name through a static string-to-int table. The ref argument is
 * assigned only when E.hasChars accepts the string and the table contains it; otherwise it is left
 * unchanged and the method returns false.
 */
using System.Collections.Generic;

namespace RalroTix.Gui {
    public static class UiButtonExtensions
    {
        static readonly Dictionary<string, int> ENUMSTRING_TO_INT = E.enumToStringIntDictionary( typeof(UiButton) );

        public static bool tryGetFromString( string s, ref UiButton button )
        {
            int value ;
            if ( E.hasChars( s  ) && ENUMSTRING_TO_INT.TryGetValue( s, out value ) ) {
                button = (UiButton)value ;
                return true ;
            }
            return false ;
        }
    } 
}
