/*
 * Keeps the quest list view in sync with the quest system proxy. Full list changes rebuild the
 * view from the proxy's displayable quests. Single-quest changes update one row and are forwarded
 * as POTENTIALLY_VISIBLE_QUEST_UPDATED. Island or inhabitant changes make the proxy recompute the
 * city upgrade percent. Reading a quest in the view flows back the other way, setting the read
 * flag in the proxy.
 */
using System.Collections.Generic;
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.quest;
using RalroTix.Gui;
using PureMVC.Interfaces;

namespace AOT.Mediators {
    public class QuestListMediator : UiMediator {
        public const string NAME = "QuestListMediator";
        private QuestSystemProxy mQuestSystemProxy;

        public QuestListMediator() : base(NAME,
            new List<string> {
                QuestNotes.QUEST_CHANGED,
                QuestNotes.QUEST_LIST_CHANGED,
                QuestNotes.QUEST_LIST_SERVER_UPDATE_CHANGED,
                QuestNotes.QUEST_REMOVED,
                NotificationNames.INHABITANTS_CHANGED,
                MapNotification.ISLAND_LOADED
            }) {
        }

        private QuestListView view => (QuestListView)viewComponent;

        public override void onRegister() {
            base.onRegister();
            mQuestSystemProxy = (QuestSystemProxy)retrieveProxy(QuestSystemProxy.NAME);
            // Subscribed here and removed in onRemove, so the view stops calling back into this
            // mediator once it is removed.
            view.onQuestReadEvent += onQuestRead;
        }

        public override void onRemove() {
            view.onQuestReadEvent -= onQuestRead;
            base.onRemove();
        }

        // notification handler for this mediator
        public override void handleNotification(INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case MapNotification.ISLAND_LOADED:
                case NotificationNames.INHABITANTS_CHANGED:
                    mQuestSystemProxy.updateCityUpgradePercent();
                    break;
                // A list change closes any open detail panel before refreshing, while a
                // server-driven update refreshes without closing it.
                case QuestNotes.QUEST_LIST_CHANGED:
                    onQuestListChanged();
                    break;
                case QuestNotes.QUEST_LIST_SERVER_UPDATE_CHANGED:
                    view.onQuestListChanged(mQuestSystemProxy.getListOfDisplayableQuests());
                    break;
                case QuestNotes.QUEST_CHANGED:
                    onQuestChanged((QuestGVO)n.body);
                    break;
                case QuestNotes.QUEST_REMOVED:
                    // The quest is deleted from the proxy first so the refreshed list no longer
                    // contains it.
                    onQuestRemoved((QuestGVO)n.body);
                    onQuestListChanged();
                    break;
            }
        }

        private void updateQuestSystemProxyQuestList(flash.Vector<com.alvoria.anno.component.ComponentVO> questList) {
            if (questList != null) {
                mQuestSystemProxy.updateQuestList(questList);
            }
        }

        private void onQuestListChanged() {
            UiView.QUEST_DETAIL_VIEW.tryHideRequest();
            view.onQuestListChanged(mQuestSystemProxy.getListOfDisplayableQuests());
        }

        private void onQuestChanged(QuestGVO quest) {
            // Quests that are not displayable are ignored entirely: they are neither updated in
            // the view nor forwarded.
            if (!quest.isDisplayableQuest()) {
                return;
            }

            view.updateRunningQuest(quest);
            sendNotification(QuestNotes.POTENTIALLY_VISIBLE_QUEST_UPDATED, quest);
        }

        private void onQuestRemoved(QuestGVO runningQuest) {
            mQuestSystemProxy.deleteQuest(runningQuest.entityNr);
        }

        private void onQuestRead(int questId) {
            // Sets the read flag on the quest with this id through the proxy.
            mQuestSystemProxy.setQuestUserFlags(questId, QuestUserFlags.read);
        }
    }
}
