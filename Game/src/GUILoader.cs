/*
 * Loads the "GUI" scene additively, first setting which object name ReparentToGUICamera looks for.
 */
using RalroTix.Logging;
using UnityEngine;

public class GUILoader : PrefabInstantiator {

    public void instantiateGUI() {
        // Null means no name filter, while instantiateFeedbackScreen sets "FeedbackScreen".
        ReparentToGUICamera.checkForName = null;
        Application.LoadLevelAdditive("GUI");
    }

    public static bool instantiateFeedbackScreen() {
        ReparentToGUICamera.checkForName = "FeedbackScreen";
        Application.LoadLevelAdditive("GUI");
        return true;
    }

    private static void logInstantiateFeedbackScreenError(string message) {
        Log.xerror(Log.FLASH, "Alert.instantiateFeedbackScreen(): {1}", message);
    }
}
