/*
 * Defines the button interaction states, whose declared order the state comparisons depend on.
 * asString looks up each state's text in a table built once from the enum.
 */
using System.Collections.Generic;
using RalroTix;
using RalroTix.Logging;
using E = RalroTix.E;

namespace AOT.Gui {

	public enum UiInteractionState {
        HIDDEN, VISIBLE, DISABLED, ENABLED, ACTIVE
    }

	public static class UiInteractionStateExtensions {
		
		private static readonly Dictionary<int, string> ENUM_TO_STRING = E.enumToIntStringDictionary(typeof(UiInteractionState));

		public static string asString (this UiInteractionState state) {
            return ENUM_TO_STRING[(int) state];
        }

    }

}
