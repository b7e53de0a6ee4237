/*
 * Builds the scrollable notification list. Each refresh rebuilds sortedMessages from scratch. It
 * adds a synthetic inbox summary row, stamped with the current time and holding the inbox message
 * count, then the supplied notifications. It sorts them with BY_DATE and hands them to the
 * buffered item holder, which scrolls back to the top. Rows call back into removeNotification and
 * the island and sector helpers when they are dismissed or selected.
 */
using System;
using System.Collections.Generic;

using AOT.Gui;
using AOT.Mediators;
using AOT.Views.Util;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;

public class NotificationListView : UiAnchorViewBehaviour
{
    [Serializable]
    public class NotificationItemHolder : ItemHolderBuffered<NotificationItemView, Item<NotificationItemView, NotificationGVO>, NotificationGVO> { }

    public NotificationItemHolder itemHolder;
    public ExpanderCollapser expander;
    //-------------------------------------------------------------------------
    private readonly List<object> sortedMessages = new List<object>(); 

    private static readonly Func<object, object, double> BY_DATE = (x, y) =>
    {
        var X = (NotificationGVO)x;
        var Y = (NotificationGVO)y;
        // Returns y minus x, which is positive when y is newer: x at 100 and y at 200 gives 100.
        // Under the usual comparer sign convention, newer entries sort ahead.
        return Y.date - X.date;
    };
    //-------------------------------------------------------------------------
    private NotificationMessageMediator notificationMessageMediator
    {
        get { return (NotificationMessageMediator)PureMVCBehaviour.facade.retrieveMediator("NotificationMessageMediator"); }
    }

    public static string inboxInfoText
    {
        get { return LocaManager.instance.getText("LAB", "InboxInfo", null); }
    }

    private static double currentMilliseconds
    {
        // UTC time is measured from 1970-01-01, so this stamp matches UTC-based notification dates.
        get { return DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds; }
    }

    private static MessageMediator messageMediator
    {
        get { return ApplicationFacade.instance.retrieveMediator("MessageMediator") as MessageMediator; }
    }

    //-------------------------------------------------------------------------
    public override void Start()
    {
        base.Start();
        // With null data, the list shows only the inbox summary row.
        updateNotificationList(null);
    }

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }

    public void updateNotificationList(List<object> data)
    {
        itemHolder.setParent(this);
        setSortedNotifications(data);
    }

    private void setSortedNotifications(List<object> data)
    {
        sortedMessages.Clear();
        // Because it is stamped with the current time, the summary row sorts above any
        // notification dated earlier. Building it needs a registered MessageMediator to read the
        // inbox count.
        sortedMessages.Add(createInboxNotification(currentMilliseconds, messageMediator.inbox.Count));
        if(data != null)
        {
            sortedMessages.AddRange(data.toList());
        }
        sortedMessages.sort(BY_DATE);
		
        itemHolder.setItems(sortedMessages, ScrollMode.SCROLL_BACK_TO_TOP);
    }

    private static NotificationGVO createInboxNotification(double timestamp, int inboxMessageCount)
    {
        // Every numeric field is -1, and the title is the inbox text, a space, then the count.
        // NotificationItemView recognises this row by that title prefix.
        return new NotificationGVO(-1, -1, -1, -1, -1, string.Empty, timestamp, null, -1, inboxInfoText + " " + inboxMessageCount);
    }

    public void removeNotification(NotificationGVO notification)
    {
        notificationMessageMediator.checkNotifications(notification.type, notification.referenceId);

        // Hides the whole notification view once the mediator reports that no notifications are
        // left.
        if(notificationMessageMediator.getNumNotifications() == 0)
        {
            Views.NOTIFICATION.requestHide();
        }
    }

    //-------------------------------------------------------------------------
    // handle different notification types
    //-------------------------------------------------------------------------
    public void onIslandJumpRequested(int islandId)
    {
        // Negative ids are ignored, so 0 is the lowest island id that triggers a jump.
        if(islandId >= 0)
        {
            ZoneProxy.jumpTo(islandId);
        }
    }
    
    public void onSectorExplored(int sectorPosX, int sectorPosY)
    {
        // Both coordinates must be non-negative; a single negative value skips the centering.
        if(sectorPosX >= 0 && sectorPosY >= 0)
        {
            IslandRender.instance.gameInputState.center(sectorPosX, sectorPosY);
        }
    }
}
