/*
 * Keeps the quest detail panel in step with quest selection and quest updates. Game notifications
 * either update the open panel directly or become show, toggle or hide requests on the detail
 * view. Those requests come back as UI notifications that set up and open the panel. Opening a
 * quest also marks it read, may auto-accept it through the quest system proxy, and broadcasts
 * QUEST_SELECTED. The proxy is fetched in onRegister, so notification handling relies on
 * registration having happened first.
 */
using System.Collections;
using System.Collections.Generic;
using AOT;
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using static com.alvoria.anno.@global;
using com.alvoria.anno.quest;
using RalroTix;
using RalroTix.Gui;
using PureMVC.Interfaces;
using UnityEngine;
using Component = UnityEngine.Component;

namespace AOT.Mediators {
    public class QuestDetailMediator : UiMediator {
        public const string NAME = "QuestDetailMediator";
        private QuestSystemProxy mQuestSystemProxy;
        /// <summary>
        /// The list item whose details are open; it is set on SHOW and read again on HIDE, so a
        /// HIDE expects an earlier SHOW.
        /// </summary>
        private QuestListItemView mItem;

        public QuestDetailMediator() : base(NAME, new List<string> {
            QuestNotes.QUEST_LIST_ITEM_SELECTED,
            QuestNotes.QUEST_CHANGED,
            QuestNotes.QUEST_REMOVED,
            QuestNotes.QUEST_SHOW_DETAILED_SCREEN,
            QuestNotes.QUEST_AUTO_ACCEPT_REWARDS,
            QuestNotes.NOTHING_SELECTED,
            QuestNotes.TRIGGER_CHANGED
        }) {
        }

        private QuestDetailView view => (QuestDetailView)viewComponent;

        public override void onRegister() {
            base.onRegister();
            mQuestSystemProxy = (QuestSystemProxy)retrieveProxy(QuestSystemProxy.NAME);
        }

        // notification handler for this mediator
        public override void handleNotification(INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case QuestNotes.QUEST_LIST_ITEM_SELECTED:
                    onQuestListItemSelected((QuestListItemView)n.body);
                    break;
                case QuestNotes.QUEST_CHANGED:
                    onQuestChanged((QuestGVO)n.body);
                    break;
                case QuestNotes.TRIGGER_CHANGED:
                    onQuestConditionTriggerUpdated((int)n.body);
                    break;
                case QuestNotes.QUEST_REMOVED:
                    onQuestRemoved((QuestGVO)n.body);
                    break;
                case QuestNotes.QUEST_SHOW_DETAILED_SCREEN:
                    // The detailed screen is opened from a coroutine, so the request waits while
                    // another zone is visible instead of being dropped.
                    E.startCoroutine(delayedNotification(view, (QuestGVO)n.body));
                    break;
                case QuestNotes.QUEST_AUTO_ACCEPT_REWARDS:
                case QuestNotes.NOTHING_SELECTED:
                    UiView.QUEST_DETAIL_VIEW.tryHideRequest();
                    break;
            }
        }

        /// <summary>
        /// Polls once per frame until the visible zone id equals the player's id, then shows the
        /// quest screen once and ends; if they never match it keeps yielding every frame.
        /// </summary>
        private static IEnumerator delayedNotification(QuestDetailView questDetailView, QuestGVO quest) {
            while (true) {                
                var playerId = ui.mPlayerVO.playerID;
                var visibleIslandId = ui.mVisibleZoneId;

                if (visibleIslandId == playerId) {
                    questDetailView.showQuestScreenWithQuestGVO(quest);
                    break;
                }

                yield return null;
            }
        }

        protected override void handleUiNotification(UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    mItem = (QuestListItemView)n.data;
                    // Marks the item as the active one; the HIDE branch clears the same flag on
                    // the stored item.
                    mItem.setCurrentlyActiveQuestItem();
                    handleShownQuest(mItem.quest);
                    // The panel is placed using the item's on-screen x and y and the bounds of the
                    // quest list panel.
                    view.initialize(mItem.quest,
                        mItem.transform.position.x,
                        mItem.transform.position.y,
                        mItem.questListPanelBounds);
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    mItem.currentlyActiveQuestItem = false;
                    view.hide();
                    break;
            }
        }

        private void handleShownQuest(QuestGVO quest) {
            mQuestSystemProxy.readIfUnread(quest);
            // The auto-accept request is sent before QUEST_SELECTED goes out, so listeners are
            // notified after the accept has been requested.
            if (quest.shallAutoAcceptIfDetailsShown()) {
                mQuestSystemProxy.response(QuestResponseType.ACCEPT, quest.id);
            }
            sendNotification(QuestNotes.QUEST_SELECTED, quest);
        }

        private void onQuestListItemSelected(QuestListItemView questListItem) {
            if (questListItem == null) {
                return;
            }

            QuestGVO quest = questListItem.quest;
            if (quest == null) {
                return;
            }

            // A click on the quest already shown toggles the panel, an unaccepted petition opens
            // the greeting view instead, and any other quest opens the detail panel.
            if (isCurrentQuest(quest)) {
                UiView.QUEST_DETAIL_VIEW.requestToggle(questListItem);
            } else if (quest.isUnacceptedPetition()) {
                UiView.MAIN_QUEST_GREETING_VIEW.requestShow(quest);
            } else {
                UiView.QUEST_DETAIL_VIEW.requestShow(questListItem);
            }
        }

        private bool isCurrentQuest(QuestGVO quest) {
            QuestGVO questDescription = view.getQuestDescription();
            return questDescription != null && questDescription.id == quest.id;
        }

        private void onQuestChanged(QuestGVO runningQuest) {
            // The view is updated with the proxy's copy found by entityNr, not with the
            // notification's own object.
            var quest = mQuestSystemProxy.findQuest(runningQuest.entityNr);
            view.updateRunningQuest(quest);
        }

        private void onQuestConditionTriggerUpdated(int questId) {
            view.updateQuestGoals(questId);
        }

        private void onQuestRemoved(QuestGVO runningQuest) {
            view.deleteRunningQuest(runningQuest.entityNr);
        }
    }
}
