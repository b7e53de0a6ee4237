/*
 * Activates third-party service objects once the kill switches are initialized, and changes single
 * switches at runtime. Awake subscribes to KillSwitches.initialized, and each service object is
 * activated only if its switch is off. updateKillSwitch also adjusts the main shop button's
 * interaction state when SHOP changes.
 */
using AOT;
using AOT.Gui;
using RalroTix.Gui;
using RalroTix.Logging;
using RalroTix.Util;
using UnityEngine;

public class KillSwitchController : MonoBehaviour {
    public GameObject mobileAppTracker;
    public GameObject pushWoosh;

    public void Awake() {
        KillSwitches.initialized += setupKillSwitches;
    }

    public void Destroy() {
        KillSwitches.initialized -= setupKillSwitches;
    }

    private void setupKillSwitches() {
        Log.xwarn(Log.GAME, "KillSwitchController.setupKillSwitches({0})", KillSwitches.asString(KillSwitches.flags));
        setup(KillSwitch.HASOFFERS, mobileAppTracker);
        setup(KillSwitch.PUSHNOTIFICATIONS, pushWoosh);
    }

    private static void setup(KillSwitch killSwitch, GameObject obj) {
        if (shallActivate(killSwitch, obj)) {
            Log.xwarn(Log.GAME, "KillSwitchController.activate({0}, {1})", KillSwitches.asString(killSwitch), obj.name);
            obj.activate();
        }
    }

    private static bool shallActivate(KillSwitch killSwitch, GameObject obj) {
        // Only turns objects on: an object already active or missing is skipped, and an enabled
        // switch leaves it inactive.
        return obj != null && !obj.activeSelf && !killSwitch.isEnabled();
    }

    public bool isKillSwitchEnabled(KillSwitch killSwitch) {
        return killSwitch.isEnabled();
    }

    public void updateKillSwitch(KillSwitch killSwitch, bool state) {
        // Returning early on no change keeps the shop button state from being shifted twice.
        if (killSwitch.isEnabled() == state) {
            return;
        }
        killSwitch.set(state);
        if (killSwitch == KillSwitch.SHOP) {
            UiButton button = Symbols.BUTTON_MAIN_HC_SHOP;
            var currentState = UiStateController.getInteractionState(button);
            // After the change, turning SHOP off raises the button's interaction state by one,
            // while turning it on leaves it unchanged.
            var enableDiableAdd = killSwitch.isEnabled() ? 0 : 1;
            UiStateController.setState(button, currentState + enableDiableAdd);
        }
    }
}
