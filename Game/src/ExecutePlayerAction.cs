/*
 * Clickable behaviour that sends its configured player action as a notification when clicked.
 */
using AOT;
using RalroTix.Util;

public class ExecutePlayerAction : PureMVCBehaviour, IClickAble {
    public PlayerActions action = PlayerActions.NONE;

    public void OnClick() {
        sendNotification(action);
    }
}
