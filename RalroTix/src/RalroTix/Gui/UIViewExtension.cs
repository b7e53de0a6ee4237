/*
 * Maps a UiView to its string through a static table keyed by the enum's integer value; a value
 * missing from the table throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace RalroTix.Gui {
    public static class UiViewExtension
    {
        static readonly Dictionary<int,string> VIEW_TO_STRING = E.enumToIntStringDictionary( typeof(UiView) );

        public static string asString( this UiView view )
        {
            return VIEW_TO_STRING[ (int)view ];
        }
    } 
}
