/*
 * Sends its configured UiNotification through ApplicationFacade when a click, press or drag
 * matches triggerMode.
 */
using UnityEngine;
using RalroTix;
using RalroTix.Util;
using AOT.Gui;
using com.alvoria.anno.gui;
using E = RalroTix.E;

public class UiNotificationSender : PureMVCBehaviour, IClickAble, IDragAble, IPressAble {

	public ButtonTriggerMode triggerMode;
    public UiNotification notification;
	public string optionalData;

	// === EVENTS ===

	public void OnClick () {
		if (triggerMode.shallTriggerWhenClick()) {
			send();
		}
	}

	public void OnPress (bool isPressed) {
        if (triggerMode.shallTriggerWhenPressed(isPressed)) {
			send();
		}
	}

	public void OnDrag (Vector2 delta) {
		if (triggerMode.shallTriggerWhenDragged()) {
			send();
		}
	}

	// === ACTION ===

	public void send () {
        // A non-empty optionalData overwrites the data field of the notification itself, so the
        // value stays on it for later sends too.
        if (E.hasChars(optionalData)) {
            notification.data = optionalData;
        }
        ApplicationFacade.sendUiNotification(notification);
	}

    public bool isForceShowRequest () {
        return notification.type == UiNotification.Type.FORCE_SHOW;
    }

}
