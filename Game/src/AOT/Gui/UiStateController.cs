/*
 * Keeps app-wide UI state in static dictionaries: an interaction state for each button and a
 * visibility state for each view, and every write fires the matching event. setState for buttons
 * only moves a button up the order HIDDEN < VISIBLE < DISABLED < ENABLED < ACTIVE, while
 * setOverruleState can set any state. When the shop kill switch is on, MENU_SHOP is held at
 * VISIBLE. forceEnableAll makes every button query report enabled, and reset clears that flag,
 * both events and the stored button states.
 */
using System.Collections.Generic;
using RalroTix;
using RalroTix.Gui;
using F = RalroTix.F;
using E = RalroTix.E;

namespace AOT.Gui {

    public static class UiStateController {

        /// <summary>
        /// While this is true, check returns true for every button and getInteractionState reports
        /// ENABLED, whatever is stored.
        /// </summary>
        public static bool forceEnableAll = false;

        private static readonly UiButtonEquality UI_BUTTON_EQUALITY = new UiButtonEquality();
        private static readonly UiViewEquality UI_VIEW_EQUALITY = new UiViewEquality();
        private static readonly Dictionary<UiButton, UiInteractionState> BUTTON_INTERACTION_STATES
            = new Dictionary<UiButton, UiInteractionState>(UI_BUTTON_EQUALITY);
        private static readonly Dictionary<UiView, UiVisibilityState> VIEW_VISIBILITY_STATES
            = new Dictionary<UiView, UiVisibilityState>(UI_VIEW_EQUALITY);

        /// <summary>
        /// Only ENABLED and ACTIVE are ordered at or above ENABLED, so only they count as enabled.
        /// </summary>
        private static readonly System.Func<UiInteractionState, bool> IS_STATE_ENABLED
            = state => state >= UiInteractionState.ENABLED;

        /// <summary>
        /// Read-only means exactly VISIBLE: the button is shown but is neither disabled nor
        /// enabled.
        /// </summary>
        private static readonly System.Func<UiInteractionState, bool> IS_STATE_VISIBLE
            = state => state == UiInteractionState.VISIBLE;

        private static readonly System.Func<UiInteractionState, bool> IS_STATE_NOT_HIDDEN
            = state => state != UiInteractionState.HIDDEN;

		public static RalroTix.Event<UiButton, UiInteractionState> buttonInteractionStateChanged;
        public static RalroTix.Event<UiView, UiVisibilityState> viewVisibilityStateChanged;

        public static void reset () {
            forceEnableAll = false;
            buttonInteractionStateChanged = null;
            viewVisibilityStateChanged = null;
            BUTTON_INTERACTION_STATES.Clear();
        }

        // === Buttons ==============

        public static bool isEnabled (UiButton button) {
            return check(button, IS_STATE_ENABLED);
        }

        public static bool isReadonly (UiButton button) {
            return check(button, IS_STATE_VISIBLE);
        }

        public static bool isVisible (UiButton button) {
            return check(button, IS_STATE_NOT_HIDDEN);
        }

        /// <summary>
        /// A button that was never set fails every predicate, unless forceEnableAll returns true
        /// before the lookup.
        /// </summary>
        private static bool check (UiButton button, System.Func<UiInteractionState, bool> predicate) {
            if (forceEnableAll) {
                return true;
            }
            UiInteractionState interactionState;
            return tryGetInteractionState(button, out interactionState) && predicate(interactionState);
        }

        public static UiInteractionState getInteractionState (UiButton button) {
            if (forceEnableAll) {
                return UiInteractionState.ENABLED;
            }
            UiInteractionState interactionState;
            return tryGetInteractionState(button, out interactionState) ? interactionState : UiInteractionState.HIDDEN;
        }

        public static void setState (UiButton button, UiInteractionState state) {
            // When the shop kill switch is on, a request of ENABLED or ACTIVE for MENU_SHOP is
            // stored as VISIBLE, even if the button is already at that state.
            if (hasKillSwitch(button, state, KillSwitch.SHOP, UiButton.MENU_SHOP)) {
                updateAndNotify(button, UiInteractionState.VISIBLE);
            } else if (isStateAllowed(button, state)) {
                updateAndNotify(button, state);
            }
        }

        public static void setOverruleState (UiButton button, UiInteractionState state) {
            if (hasKillSwitch(button, state, KillSwitch.SHOP, UiButton.MENU_SHOP)) {
                updateAndNotify(button, UiInteractionState.VISIBLE);
            } else {
                updateAndNotify(button, state);
            }
        }

        private static bool hasKillSwitch (UiButton button, UiInteractionState state, KillSwitch killSwitch, UiButton buttonToCheck) {
            return KillSwitches.isEnabled(killSwitch) && button == buttonToCheck && state >= UiInteractionState.ENABLED;
        }

        private static void updateAndNotify (UiButton button, UiInteractionState state) {
            // The dictionary is written before the event fires, so listeners that query the
            // controller already see the new state.
            BUTTON_INTERACTION_STATES[button] = state;
			buttonInteractionStateChanged.fire(button, state);
        }

        private static bool isStateAllowed (UiButton button, UiInteractionState state) {
            UiInteractionState interactionState;
            tryGetInteractionState(button, out interactionState);
            // A missing entry leaves the out value at its default, HIDDEN, so an unknown button
            // accepts any state above HIDDEN. Only a strictly higher state passes: a button at
            // VISIBLE accepts DISABLED but ignores HIDDEN or another VISIBLE.
            return interactionState < state;
        }

        private static bool tryGetInteractionState (UiButton button, out UiInteractionState resultState) {
            return BUTTON_INTERACTION_STATES.TryGetValue(button, out resultState);
        }

        // === Views ==============

        public static void setState (UiView view, UiVisibilityState state) {
            VIEW_VISIBILITY_STATES[view] = state;
            viewVisibilityStateChanged.fire(view, state);
        }

        public static UiVisibilityState getState (UiView view) {
            UiVisibilityState state;
            // A view that was never set counts as HIDE.
            return VIEW_VISIBILITY_STATES.TryGetValue(view, out state) ? state : UiVisibilityState.HIDE;
        }

        public static HashSet<UiView> getVisibleViews () {
            var views = new HashSet<UiView>(UI_VIEW_EQUALITY);
            foreach (var stateEntry in VIEW_VISIBILITY_STATES) {
                // Only views stored as SHOW are returned, in a new set each call.
                if (stateEntry.Value == UiVisibilityState.SHOW) {
                    views.Add(stateEntry.Key);
                }
            }
            return views;
        }

        // === Helpers ==============

        private class UiButtonEquality : IEqualityComparer<UiButton> {
            public bool Equals (UiButton x, UiButton y) {
                return x == y;
            }
            public int GetHashCode (UiButton obj) {
                return (int) obj;
            }
        }

        private class UiViewEquality : IEqualityComparer<UiView> {
            public bool Equals (UiView x, UiView y) {
                return x == y;
            }
            public int GetHashCode (UiView obj) {
                return (int) obj;
            }
        }
		
    }

}
