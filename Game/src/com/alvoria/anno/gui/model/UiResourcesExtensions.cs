/*
 * Builds a lookup from the name of each UiResources member to its value once, at type
 * initialisation, and exposes it as a string extension that reports an unknown name by returning
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using RalroTix;

namespace com.alvoria.anno.gui.model {
    public static class UiResourcesExtensions {
        private static readonly Dictionary<string, UiResources> STRING_TO_UI_RESOURCE = enumToStringEnumDictionary();

        private static Dictionary<string, UiResources> enumToStringEnumDictionary() {
            Dictionary<string, UiResources> result = new Dictionary<string, UiResources>(Comparers.STRING);
            Array enums = Enum.GetValues(typeof(UiResources));
            foreach(UiResources value in enums) {
                // Assigning through the indexer, rather than Add, cannot throw when a name
                // repeats.
                result[value.ToString()] = value;
            }
            return result;
        }

        /// <summary>
        /// On an unknown name it returns false and sets uiResource to its default value.
        /// </summary>
        public static bool parseUiResource(this string resourceName, out UiResources uiResource) {
            return STRING_TO_UI_RESOURCE.TryGetValue(resourceName, out uiResource);
        }
    }
}
