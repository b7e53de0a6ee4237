/*
 * Runs the quest screen. It shows a quest, turns the view's accept and discard actions into
 * responses sent through the quest system proxy, and mirrors quest changes, removals and goal
 * updates into the view. Showing the screen disables map zoom and hiding it re-enables zoom. New
 * or shown quests can be auto-accepted depending on the quest's own flags. For auto-accepted
 * rewards it finds the matching row in the quest list view, fades that row's portrait in a
 * coroutine, and only then claims the rewards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AOT;
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view;
using static com.alvoria.anno.@global;
using com.alvoria.anno.quest;
using RalroTix;
using RalroTix.Gui;
using PureMVC.Interfaces;

namespace AOT.Mediators {
    public class QuestScreenMediator : UiMediator {
        public const string NAME = "QuestScreenMediator";
        /// <summary>
        /// Number of alpha steps in the reward fade; at 0.02 per step, fifty steps take the
        /// portrait's relative alpha from 1.0 down to about 0.0.
        /// </summary>
        private const int ALPHA_FADE_FRAME_COUNT = 50;
        private QuestSystemProxy mQuestSystemProxy;
        private ZoneProxy mZoneProxy;

        public QuestScreenMediator() : base(NAME, new List<string> {
            QuestNotes.QUEST_SELECTED,
            QuestNotes.QUEST_REMOVED,
            QuestNotes.QUEST_NEW,
            QuestNotes.POTENTIALLY_VISIBLE_QUEST_UPDATED,
            QuestNotes.QUEST_AUTO_ACCEPT_REWARDS,
            QuestNotes.TRIGGER_CHANGED
        }) {
        }

        private QuestScreenView view => (QuestScreenView)viewComponent;

        public override void onRegister() {
            base.onRegister();
            mQuestSystemProxy = (QuestSystemProxy)retrieveProxy(QuestSystemProxy.NAME);
            mZoneProxy = (ZoneProxy)facade.retrieveProxy(ZoneProxy.NAME);
            view.onAcceptQuest += onAcceptQuest;
            view.onDiscardQuest += onDiscardQuest;
        }

        public override void onRemove() {
            view.onAcceptQuest -= onAcceptQuest;
            view.onDiscardQuest -= onDiscardQuest;
            base.onRemove();
        }

        protected override void handleUiNotification(UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    InputGameInterface.enableZoom = false;
                    showQuest((QuestGVO)n.data);
                    break;
                case UiNotification.Type.HIDE:
                    InputGameInterface.enableZoom = true;
                    view.hide();
                    break;
            }
        }

        // notification handler for this mediator
        public override void handleNotification(INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case QuestNotes.QUEST_NEW:
                    onNewQuest((QuestGVO)n.body);
                    break;
                case QuestNotes.TRIGGER_CHANGED:
                    onQuestConditionTriggerUpdated((int)n.body);
                    break;
                case QuestNotes.POTENTIALLY_VISIBLE_QUEST_UPDATED:
                    view.onQuestChanged((QuestGVO)n.body);
                    break;
                case QuestNotes.QUEST_REMOVED:
                    view.onQuestRemoved((QuestGVO)n.body);
                    break;
                case QuestNotes.QUEST_AUTO_ACCEPT_REWARDS:
                    handleAutoAcceptRewards((QuestGVO)n.body);
                    break;
            }
        }

        private void handleAutoAcceptRewards(QuestGVO quest) {
            // If no row in the quest list matches, nothing happens, so the rewards are not claimed
            // by this path.
            QuestListItemView itemView = findQuestListItemView(quest);
            if (ReferenceEquals(itemView, null)) {
                return;
            }
            itemView.questSolvedIndicator.collapse();
            // The fade and the reward claim only start when the portrait still has its original
            // alpha; otherwise neither happens here.
            if (itemView.hasOriginalPortraitAlpha()) {
                // The first step runs right away, so 1.0 becomes 0.98 before the coroutine starts.
                var alphaFactor = updatePortraitAlpha(itemView, 1.0f);
                E.startCoroutine(performAutoAcceptSequence(itemView, alphaFactor, quest));
            }
        }

        private IEnumerator performAutoAcceptSequence(QuestListItemView itemView, float alphaFactor, QuestGVO quest) {
            // Runs 49 more steps, one per frame, so 0.98 falls by 0.02 each time to about 0.0, and
            // only after the last frame are the rewards accepted.
            for (int i = 1; i < ALPHA_FADE_FRAME_COUNT; i++) {
                alphaFactor = updatePortraitAlpha(itemView, alphaFactor);
                yield return null;
            }
            acceptRewards(quest);
        }

        private static float updatePortraitAlpha(QuestListItemView itemView, float alphaFactor) {
            // The compound assignment lowers the local copy and passes the new value on, so each
            // call both sets the alpha and returns it for the next step.
            itemView.setRelativePortraitAlpha(alphaFactor -= 0.02f);
            return alphaFactor;
        }

        private static QuestListItemView findQuestListItemView(QuestGVO quest) {
            QuestListView view = findQuestListView();
            if (!ReferenceEquals(view, null)) {
                // Linear search: the first row whose hasQuest matches wins, and a missing list
                // view or no match yields null.
                foreach (QuestListItemView itemView in view.quests.itemViews) {
                    if (itemView.hasQuest(quest)) {
                        return itemView;
                    }
                }
            }
            return null;
        }

        private static QuestListView findQuestListView() {
            // The as cast yields null if no QuestListMediator is registered, which the caller
            // treats as having no list to search.
            var questListMediator = ApplicationFacade.instance.retrieveMediator(QuestListMediator.NAME) as QuestListMediator;
            return questListMediator != null ? (QuestListView)questListMediator.viewComponent : null;
        }

        private void onNewQuest(QuestGVO quest) {
            if (quest.shallAutoAcceptIfNew()) {
                respond(QuestResponseType.ACCEPT, quest);
            }
        }

        private void onQuestConditionTriggerUpdated(int questId) {
            view.updateQuestGoals(questId);
        }

        private void showQuest(QuestGVO quest) {
            mQuestSystemProxy.readIfUnread(quest);
            if (quest.shallAutoAcceptIfShown()) {
                respond(QuestResponseType.ACCEPT, quest);
            }
            view.setQuest(quest);
            view.show();
        }

        private void onAcceptQuest(QuestGVO quest) {
            // Checks run in priority order: claim rewards if possible, else pay or deliver to
            // finish sub-goals, else accept the quest if it is not yet accepted.
            if (quest.canAcceptRewards()) {
                acceptRewards(quest);
                return;
            }
            if (quest.canFinishSubGoals) {
                respond(QuestResponseType.PAY_DELIVER_TRIGGER, quest);
                return;
            }
            if (!quest.accepted) {
                respond(QuestResponseType.ACCEPT, quest);
            }
            // This check also runs for quests that were already accepted, opening the guest
            // account view for the register quest category while a guest account is active.
            if (quest.category == QuestZone.REGISTER_QUESTS_ZONE_ID &&
                ui.isGuestAccountActive()) {
                UiView.GUEST_ACCOUNT_VIEW.requestShow();
            }
        }

        private void acceptRewards(QuestGVO quest) {
            respond(QuestResponseType.ACCEPT_REWARD, quest);
            // GAIN_RESOURCES_QUEST is sent right after the reward response, without waiting for
            // any reply.
            sendNotification(QuestNotes.GAIN_RESOURCES_QUEST, quest);
        }

        private void onDiscardQuest(QuestGVO quest) {
            // Quests that are not cancelable are ignored; otherwise the decline is sent and
            // QUEST_DISCARDED is broadcast.
            if (quest.cancelable) {
                respond(QuestResponseType.DECLINE, quest);
                sendNotification(QuestNotes.QUEST_DISCARDED, quest);
            }
        }

        private void respond(QuestResponseType response, QuestGVO quest) {
            mQuestSystemProxy.response(response, quest.id);
        }

        public bool updateAffordability(QuestGVO quest) {
            bool affordable = true;
            mx.collections.ArrayList costs = quest.cost;
            // A quest with no costs counts as affordable without consulting the island goods or
            // the player.
            if (costs.length > 0)
                affordable = CostUtil.updateAffordabillity(costs, ZoneProxy.getIslandGoodsContainer(), mZoneProxy.getPlayer());
            return affordable;
        }
    }
}
