/*
 * Unity component that sends the notification named in command when a click, press or drag matches
 * the trigger mode. send can also be called directly.
 */
using com.alvoria.anno.gui;
using UnityEngine;

public class ApplicationCommandSender : MonoBehaviour
{
    public ButtonTriggerMode triggerMode;

    /// <summary>
    /// Hidden from the inspector, so it must be set some other way.
    /// </summary>
    [HideInInspector]
    public string command;

    public void OnClick()
    {
        if (triggerMode.shallTriggerWhenClick()) send();
    }

    public void OnPress(bool isPressed)
    {
        // The trigger mode decides from the press state whether a press or a release counts.
        if (triggerMode.shallTriggerWhenPressed(isPressed)) send();
    }

    public void OnDrag(Vector2 delta)
    {
        if (triggerMode.shallTriggerWhenDragged()) send();
    }

    public void send()
    {
        ApplicationFacade.sendNotification(command);
    }
}
