/*
 * Drives the HUD notification button: show and hide expand or collapse it, setNotificationCount
 * updates its badge, and a click asks the notification view to toggle.
 */
using AOT.Gui;
using RalroTix.Gui;
using UnityEngine;

public class NotificationButtonView : UiAnchorViewBehaviour
{
    private const int MAX = 99;
    private const string MAX_STR = "99+";

    public UILabel uiNotificationCount;
    public GameObject notificationCounter;
    public ExpanderCollapser expander;

    private int mCount;
    //-------------------------------------------------------------------------
    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }

    //-------------------------------------------------------------------------
    public void setNotificationCount(int count)
    {
        mCount = count;

        // Counts above 99 read 99+, so 150 shows 99+ while 99 shows 99.
        uiNotificationCount.text = mCount > MAX ? MAX_STR : RalroTix.E.toString(count);
        // Only zero hides the badge; a negative count keeps it visible.
        notificationCounter.SetActive(mCount != 0);
    }

    public void onButtonClick()
    {
        Views.NOTIFICATION.requestToggle();
    }
}
