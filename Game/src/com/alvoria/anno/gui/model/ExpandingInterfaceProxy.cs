/*
 * Tracks an integer state for each UiResources value of the expanding interface and reports
 * whether setting a state changed it.
 */
namespace com.alvoria.anno.gui.model
{
	using com.alvoria.anno.components;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.street;
	
	using PureMVC.Patterns;
	
	using System;
	using System.Collections.Generic;
	using flash.utils;
	
    public class ExpandingInterfaceProxy : Proxy
    {
        public static bool forceEnableAll = false;

        public const string NAME = "ExpandingInterfaceProxy";

        private readonly Dictionary<UiResources, int> mUiStates = new Dictionary<UiResources, int>();

        public ExpandingInterfaceProxy()
			: base(NAME)
		{
        }

        /// <summary>
        /// Returns -2 when the name does not parse to a UiResources value or no state was stored
        /// for it.
        /// </summary>
        public int getStateForResource(System.String goodName)
        {
            var  state = -2;
            UiResources  uiResource;
            int  found;
            if (UiResourcesExtensions.parseUiResource(goodName, out uiResource) && this.mUiStates.TryGetValue(uiResource, out found))
            {
                state = found;
            }
            return state;
        }

        /// <summary>
        /// Returns false only when a state already exists and equals the new one. The first set of
        /// 3 returns true, a second 3 returns false, and then 4 returns true.
        /// </summary>
        public System.Boolean setState(UiResources uiResource, int state)
        {
            var  isStateChanged = true;
            int  oldState;
            if (this.mUiStates.TryGetValue(uiResource, out oldState) && oldState == state)
            {
                isStateChanged = false;
            }
            this.mUiStates[uiResource] = state;
            return isStateChanged;
        }
    }
}
