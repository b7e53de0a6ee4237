/*
 * Renders one notification row and reacts to its buttons. update stores the NotificationGVO, fills
 * in the title and date, and hides the dismiss button for the inbox summary row. Selecting the row
 * dispatches on the stored type: it opens the quest log, selects a building in the world, or hands
 * island navigation to the list view. The owning list view is reached through its mediator, which
 * is looked up by name on every access.
 */
using System;

using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using RalroTix.Gui;
using UnityEngine;

using static com.alvoria.anno.@global;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.go;

public class NotificationItemView : MonoBehaviour, IItemView<NotificationGVO>
{
    public const int ISLAND_SUBTYPE_SECTOR_EXPLORED = 1;
    public const int ISLAND_SUBTYPE_DISCOVERY = 2;
    public const int ISLAND_SUBTYPE_COLONIZED = 3;
    public const int ISLAND_SUBTYPE_PENDING_ISLAND_EXPIRED = 4;
    public const int ISLAND_SUBTYPE_PENDING_ISLAND_WILL_EXPIRE = 5;

    public UILabel notificationLabel;
    public UILabel notificationTimeLabel;
    public GameObject dismissButton;
    public BoxCollider dismissButtonCollider;
    //-------------------------------------------------------------------------
    public ItemController itemController { get; set; }
    public NotificationGVO notification { get; private set; }

    /// <summary>
    /// Yields null when no mediator named NotificationListMediator is registered.
    /// </summary>
    private NotificationListView notificationList
    {
        get { return notificationListMediator != null ? notificationListMediator.view : null; }
    }

    private static NotificationListMediator notificationListMediator
    {
        get { return ApplicationFacade.instance.retrieveMediator("NotificationListMediator") as NotificationListMediator; }
    }

    //-------------------------------------------------------------------------
    //-- IItemView
    //-------------------------------------------------------------------------
    public void setup()
    {
    }

    public void update(NotificationGVO description)
    {
        notification = description;
        setTitle(description.title);
        setDate(description.date);
        // The summary row built by NotificationListView has a title that starts with the inbox
        // info text, so it gets no dismiss button. Any other title that starts with that text also
        // loses the button.
        dismissButton.SetActive(!description.title.StartsWith(NotificationListView.inboxInfoText));
    }

    public void onDismissed()
    {
        // The list view forwards the type and reference id to the message mediator, then hides the
        // notification view once none remain.
        notificationList.removeNotification(notification);
    }

    private void setTitle(string title)
    {
        notificationLabel.text = title;
    }

    public void onNotificationSelected()
    {
        // Trade and quest types do nothing when selected, and unlisted types open the quest log
        // with -1 as the id.
        switch (notification.type)
        {
            case NotificationGVO.TYPE_COMMUNICATION:
            case NotificationGVO.TYPE_GUILD:
            case NotificationGVO.TYPE_FRIEND:
                Views.QUEST_LOG.requestShow(notification.referenceId);
                break;

            case NotificationGVO.TYPE_TRADE:
                break;

            case NotificationGVO.TYPE_PRODUCTION:
                handleProductionNotification();
                break;

            case NotificationGVO.TYPE_ISLAND:
                handleIslandNotification();
                break;

            case NotificationGVO.TYPE_QUEST:
                break;

            default:
                Views.QUEST_LOG.requestShow(-1);
                break;

        }
    }

    private void handleProductionNotification()
    {
        int entityId = notification.referenceId;
        // The lookup runs if any reference field is positive, even when only the island or a
        // position is set; for example, island 3 with entity 0 still looks up entity 0. An entity
        // that isn't a BuildingVO, or that has no building in view, leaves the selection
        // unchanged.
        if (notification.referenceIsland > 0
            || notification.referencePosX > 0
            || notification.referencePosY > 0
            || entityId > 0)
        {
            BuildingVO building = ui.mComponentController.getComponentDataForEntityNr(entityId) as BuildingVO;
            if (building != null)
            {
                Building buildingInView = BuildingController.getBuildingFromComponent(building);
                if (buildingInView != null)
                {
                    buildingInView.selectAndCenter();
                    return;
                }
            }
        }
    }

    private void handleIslandNotification()
    {
        // Subtypes are compared as strings, and any subtype other than these two does nothing. The
        // list view then ignores negative island ids and negative sector coordinates.
        if("Island_Colonized" == notification.subtype)
        {
            notificationList.onIslandJumpRequested(notification.referenceIsland);
        }
        else if("Island_SectorExplored" == notification.subtype )
        {
            notificationList.onSectorExplored(notification.referencePosX, notification.referencePosY);
        }
    }

    private void setDate(double date)
    {
        notificationTimeLabel.setLocalizedDate(date);
    }
}
