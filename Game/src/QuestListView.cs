/*
 * Hosts the quest rows. onQuestListChanged rebinds the item holder and replaces its items.
 * updateRunningQuest offers a refreshed quest to every row. onQuestRead turns a row's read into
 * onQuestReadEvent.
 */
using System;
using System.Collections.Generic;
using RalroTix;
using RalroTix.Logging;
using UnityEngine;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;

public class QuestListView : UiAnchorViewBehaviour
{
    [Serializable]
    public class QuestHolder : ItemHolder<QuestListItemView, QuestGVO>
    {
    }
    
    public ExpanderCollapser expander;
    
    public QuestHolder quests;

    public Event<int> onQuestReadEvent;

    public GameObject panelBounds;
    public UIDraggablePanel panel;
   
    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }

    public void updateRunningQuest(QuestGVO questToBeUpdated)
    {
        foreach (var item in quests.itemViews)
        {
            // Rows holding other quests get false from hasQuestChanged and ignore the quest.
            // Unlike the row's update, this path does not refresh the stored condition flags.
            item.updateRunningQuest(questToBeUpdated, item.hasQuestChanged(questToBeUpdated));
        }
    }

    public void onQuestListChanged(List<object> questList)
    {
        quests.setParent(this);
        quests.setItems(questList);
        // The panel is optional; when present, it is scrolled back to its start after the list is
        // replaced.
        if (panel != null)
            panel.ResetPosition();
    }

    public void onQuestRead(int questId)
    {
        onQuestReadEvent.fire(questId);
    }
}
