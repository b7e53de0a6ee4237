/*
 * Shows one quest in a fullscreen panel. setQuest fills the title, texts, quest giver model,
 * visible goals, rewards and costs, then either plays the quest's mood text through a typewriter
 * or opens the main quest screen, based on the saved text mode. It also toggles the quest or
 * petition buttons to match the quest's state. mLockQuestChange stops the text stage from
 * restarting while the panel is open. Accept and discard fire events and hide the panel. Discard
 * first shows an angry quest giver and waits two seconds, and mIsLocked blocks repeated accept or
 * discard clicks for the same quest.
 */
using System;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using AOT;
using AOT.Gui;
using AOT.Mediators;
using AOT.SaveSystem;
using AOT.Views.Util;
using com.alvoria.anno.gui;
using com.alvoria.anno.serverstate;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using UnityEngine;


public class QuestScreenView : UiViewBehaviour, IRewardHolder
{
    private const string QUESTGIVER_MODEL_POSTFIX = "_3d";
    private const string ANIMATION_ID_ANGRY = "angry";
    private const string ANIMATION_ID_NEUTRAL = "neutral";
    private const string ANIMATION_ID_FRIENDLY = "friendly";
    private const int MOOD_LABEL_MAX_CHARS_WITHOUT_SCROLLING = 200;
    private const string MOOD_TEXT_VISIBILITY_WORKAROUND = "\n               ";

    public UILabel title;
    public UILabel description;
    public UILabel hintHeader;
    public UILabel hint;
    public UILabel questMoodLabel;
    public GameObject questMood;
    public GameObject questScreen;
    public UIDraggablePanel questMoodScrollPanel;
    public UIDraggablePanel questMainScrollPanel;
    public TypeWriter typeWriter;
    public GoalHolder goals;
    public RewardHolder rewards;
    public IconHolder questGiver;
    public GameObject acceptQuestButton;
    public GameObject finishQuestButton;
    public GameObject acceptPetitionButton;
    public GameObject finishPetitionButton;
    public GameObject discardPetitionButton;
    public GameObject okPetitionButton;
    public GameObject shareButton;
    public ExpanderCollapser expander;
    public Event<QuestGVO> onAcceptQuest;
    public Event<QuestGVO> onDiscardQuest;
    public UISpriteBase acceptButtonBG;
    public GameObject questCosts;
    public CostItemHolder questCostsHolder;

    private QuestGVO mCurrentQuest;
	private QuestGVO.InternalState mCurrentQuestState;
    private bool mIsLocked; //to avoid successive quest claiming -> once a quest is accepted, the cause gotten should not be changed
    /// <summary>
    /// Set to true when the text stage starts and cleared in hide and when buffered text is
    /// replayed; while it is true, setQuest drops every update except one whose quest has
    /// succeeded.
    /// </summary>
    private bool mLockQuestChange;
    /// <summary>
    /// Set when a succeeded update arrives while locked, so the next click after the typewriter
    /// stops replays the new mood text instead of opening the main screen.
    /// </summary>
    private bool mIsBufferedText;

    /// <summary>
    /// The stored option is an int cast to this enum, so reordering the members changes what saved
    /// values mean.
    /// </summary>
    public enum QuestTextMode
    {
        OFF, //hard cut
        INSTANT,
        GRADUAL
    }

    [Serializable]
    public class GoalHolder : ItemHolder<QuestGoalItemView, QuestConditionVO>
    { }

    [Serializable]
    public class RewardHolder : ItemHolder<QuestRewardItemView, RewardEntryVO>
    { }

    [Serializable]
    public class CostItemHolder : ItemHolder<CostItemView, CostGVO>
    { }

    /// <summary>
    /// Looked up again on every access; only setQuestCostsIfNecessary uses it.
    /// </summary>
    private static QuestScreenMediator mediator
    {
        get
        {
            return (QuestScreenMediator)retrieveMediator(QuestScreenMediator.NAME);
        }
    }

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        mLockQuestChange = false;
        expander.collapse();
        foreach(var i in rewards.itemViews)
        {
            i.hidePopup();
        }
    }

    /// <summary>
    /// Steps run in a fixed order: tryUnlock must compare against the previous quest before
    /// updateCurrentQuest replaces it. For example, while locked, an update with succeeded false
    /// returns early. One with succeeded true sets the buffer flag and refreshes the GUI, and
    /// setupQuestText then does nothing because the lock is still held.
    /// </summary>
    public void setQuest(QuestGVO quest)
    {
        rewards.setParent(this);
        if(mLockQuestChange && !quest.succeeded)
        {
            return;
        }
        if(mLockQuestChange && quest.succeeded)
        {
            mIsBufferedText = true;
        }
        tryUnlock(quest);
        updateCurrentQuest(quest);
        updateGui();
        setupQuestText();
        showRelevantButtons();
        setQuestCostsIfNecessary();
    }

    private void tryUnlock(QuestGVO quest)
    {
        // Only a different quest id, or no previous quest, clears the discard lock, so re-showing
        // the same quest keeps accept and discard blocked.
        if(mCurrentQuest == null || quest.id != mCurrentQuest.id)
        {
            mIsLocked = false;
        }
    }

    private void updateCurrentQuest(QuestGVO quest)
    {
        mCurrentQuest = quest;
		// This snapshot is what shallShowChangedQuest compares later updates against.
		mCurrentQuestState = mCurrentQuest.toState();
    }

    private void updateGui()
    {
        title.text = mCurrentQuest.title;
        description.text = mCurrentQuest.description.hasChars()
            ? mCurrentQuest.description
            : string.Empty;
        bool hasHint = mCurrentQuest.hint.hasChars();
        hint.text = mCurrentQuest.hint;
        hint.enabled = hasHint;
        hintHeader.enabled = hasHint;

        // The success callback starts the giver animation; the error callback retries with the
        // default model.
        questGiver.setIcon(getQuestGiverIconName(), updateQuestGiverAnimation, setDefaultQuestGiver);
        // Only visible conditions are shown here, as in updateQuestGoals.
        var visibleConditions = QuestDetailView.FilterVisibleQuestConditions(mCurrentQuest.conditions.getInternalList());
        // Rewards are shown unfiltered, unlike the goals.
        goals.setItems(visibleConditions);
        rewards.setItems(mCurrentQuest.reward.getInternalList());
    }

    private void setDefaultQuestGiver(string errorMsg)
    {
        // Passes no error handler, so no further fallback is tried from here.
        questGiver.setIcon(getQuestGiverDefaultIconName(), updateQuestGiverAnimation);
    }

    /// <summary>
    /// Runs its body once per lock. OFF shows the main screen after a 0.1 second delay. INSTANT
    /// starts the typewriter and reveals all of the text at once. GRADUAL lets the typewriter type
    /// the text out.
    /// </summary>
    private void setupQuestText()
    {
        if(!mLockQuestChange)
        {
            mLockQuestChange = true;
            var questTextMode = getSavedQuestTextMode();
            switch(questTextMode)
            {
                case QuestTextMode.OFF:
                    E.execWithDelay(0.1,showQuestScreen);
                    break;
                case QuestTextMode.INSTANT:
                    typeWriter.start(getQuestMood());
                    typeWriter.showAllText();
                    showQuestMood();
                    break;
                case QuestTextMode.GRADUAL:
                    typeWriter.start(getQuestMood());
                    showQuestMood();
                    break;
            }
        }
    }

    public static QuestTextMode getSavedQuestTextMode()
    {
        return (QuestTextMode)saveSystemProxy.options.instantText;
    }

    public static void saveQuestTextMode(QuestTextMode mode)
    {
        // Writes the save right away, so the choice persists without waiting for another save.
        saveSystemProxy.options.instantText = (int)mode;
        saveSystemProxy.save();
    }

    /// <summary>
    /// A 250-character text gets the newline-and-spaces suffix appended, a 150-character text is
    /// returned as is, and a text with no characters becomes an empty string.
    /// </summary>
    private string getQuestMood()
    {
        var text = mCurrentQuest.text;
        if(text.hasChars())
        {
            // XXX if the last line of the scroll box is not visible there appears to be a
            // truncation effect at the end of the text -> hard to read text in the box
            // adding text at the end fixes this for now
            if(text.Length > MOOD_LABEL_MAX_CHARS_WITHOUT_SCROLLING)
            {
                return text + MOOD_TEXT_VISIBILITY_WORKAROUND;
            }
            return text;
        }
        return string.Empty;
    }

    private string getQuestGiverIconName()
    {
        // A quest giver value "X" yields the model name "X_3d".
        return String.Format("{0}{1}", mCurrentQuest.questGiver, QUESTGIVER_MODEL_POSTFIX);
    }

    private string getQuestGiverDefaultIconName()
    {
        // Uses a fixed default giver name with the same suffix.
        return String.Format("{0}{1}", "Northburgh", QUESTGIVER_MODEL_POSTFIX);
    }

    private void showRelevantButtons()
    {
        bool accepted = mCurrentQuest.accepted;
        bool succeeded = mCurrentQuest.succeeded;

        // Sharing needs a succeeded quest, the sharing option switched on and the social sharing
        // kill switch off.
        shareButton.SetActive(succeeded
            && isSharingEnabled()
            && !KillSwitches.isEnabled(KillSwitch.SOCIAL_SHARING)
        );

        // Petitions: not accepted shows accept; discard shows until succeeded; accepted but not
        // succeeded shows ok; accepted and succeeded shows finish. The plain quest buttons are
        // hidden.
        if(mCurrentQuest.isPetition())
        {
            acceptPetitionButton.SetActive(!accepted);
            discardPetitionButton.SetActive(!succeeded);
            okPetitionButton.SetActive(accepted && !succeeded);
            finishPetitionButton.SetActive(accepted && succeeded);

            finishQuestButton.deactivate();
            acceptQuestButton.deactivate();
        }
        else
        {
            // Plain quests show only finish or accept, depending on success, and hide every
            // petition button.
            finishQuestButton.SetActive(succeeded);
            acceptQuestButton.SetActive(!succeeded);

            discardPetitionButton.deactivate();
            finishPetitionButton.deactivate();
            acceptPetitionButton.deactivate();
            okPetitionButton.deactivate();
        }
    }

    private static bool isSharingEnabled()
    {
        return saveSystemProxy.options.sharingEnabled;
    }

    private static SaveSystemProxy saveSystemProxy
    {
        get
        {
            return ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME);
        }
    }
    /// <summary>
    /// The cost row shows only when the quest has costs. When they can't be afforded, the accept
    /// background is drawn at half alpha, and the collider on the accept petition button is turned
    /// off so it can't be clicked. Without costs, both are reset to fully usable.
    /// </summary>
    private void setQuestCostsIfNecessary()
    {
        questCosts.SetActive( mCurrentQuest.cost.length > 0 );
        BoxCollider bc = acceptPetitionButton.GetComponent<BoxCollider>();

        //Cost handling
        if( questCosts.activeSelf )
        {
            bool canAfford = mediator.updateAffordability( mCurrentQuest );
            questCostsHolder.setItems( mCurrentQuest.cost.getInternalList() );
            acceptButtonBG.alpha = canAfford ? 1f : 0.5f;
            bc.enabled = canAfford ? true : false;
        }
        else
        {
            acceptButtonBG.alpha = 1f;
            bc.enabled = true;
        }
    }

    public void onQuestMoodClick()
    {
        // The typewriter being stopped means the player has seen the whole mood text.
        if(typeWriter.stopped) //if player already saw quest mood text, switch to quest main screen
        {
            if(mIsBufferedText)
            {
                // Clearing the lock first lets setupQuestText restart the text stage with the
                // buffered quest's mood.
                mLockQuestChange = false;
                mIsBufferedText = false;
                questMoodScrollPanel.ResetPosition();
                questMood.SetActive(false);
                setupQuestText();
            }
            else
            {
                showQuestScreen();
            }
        }
        else //if player still reads quest mood text
        {
            // While text is still running, the click is passed on to the typewriter.
            typeWriter.triggerNextState();
        }
    }

    private void showQuestMood()
    {
        // Scroll positions are reset on both panels, so each one opens at the top.
        questMainScrollPanel.ResetPosition();
        questScreen.SetActive(false);
        questMood.SetActive(true);
        questMoodScrollPanel.ResetPosition();
    }

    private void showQuestScreen()
    {
        questMoodScrollPanel.ResetPosition();
        questMood.SetActive(false);
        questScreen.SetActive(true);
        questMainScrollPanel.ResetPosition();
    }

    public void onQuestRemoved(QuestGVO runningQuest)
    {
        // Compares the running quest's entityNr with the shown quest's id, and hides the panel
        // only for the quest on display.
        if(mCurrentQuest != null && runningQuest.entityNr == mCurrentQuest.id)
        {
            UiView.kFullscreenQuestPanel.requestHide();
        }
    }

    public void onQuestChanged(QuestGVO changedQuest)
    {
        if(shallShowChangedQuest(changedQuest))
        {
            setQuest(changedQuest);
        }
    }

    public void updateQuestGoals(int questId)
    {
        // Only refreshes while the panel is open and showing that quest, using the same visibility
        // filter as updateGui.
        if(expander.isExpanded() && mCurrentQuest != null && mCurrentQuest.id == questId)
        {
            goals.setItems(QuestDetailView.FilterVisibleQuestConditions(mCurrentQuest.conditions.getInternalList()));
        }
    }

    private bool shallShowChangedQuest(QuestGVO changedQuest)
    {
        // Re-shows only the same quest, only if its state differs from the stored snapshot, and
        // only while the panel is expanded.
        return mCurrentQuest != null && changedQuest != null && mCurrentQuest.id == changedQuest.id && mCurrentQuestState.differsFrom(changedQuest) && expander.isExpanded();
    }

    public void acceptQuest()
    {
        // Set by discardQuest, so accept is ignored during the discard delay.
        if (mIsLocked)
            return;
        onAcceptQuest.fire(mCurrentQuest);
        UiView.kFullscreenQuestPanel.requestHide();
    }

	public void shareQuest()
	{
		sendNotification (NotificationData.SHARE_QUEST, mCurrentQuest);
	}

    public void discardQuest()
    {
        if (mIsLocked)
            return;

        // Marking the quest failed makes getAnimationName return the angry clip.
        mCurrentQuest.failed = true;
        updateQuestGiverAnimation(questGiver.icon); // to trigger discard animation
        mIsLocked = true;
        // Invoke finds the method by its string name, so renaming collapseAfterDiscard stops the
        // call without a compile error.
        Invoke("collapseAfterDiscard", 2.0f); // should be the same timer as the discard animation
    }

    public void collapseAfterDiscard()
    {
        // Listeners get the discard event only after the delay, and then the panel hides.
        onDiscardQuest.fire(mCurrentQuest);
        UiView.kFullscreenQuestPanel.requestHide();
    }

    /// <summary>
    /// Resets to the neutral clip, then cross-fades to the mood clip over one second. A model
    /// without an Animation component gets no animation.
    /// </summary>
    private void updateQuestGiverAnimation(GameObject questGiverIcon)
    {
        // This has to be done for all event types quest (avatar not relevant)
        var animation =  questGiverIcon.GetComponent<Animation>();
        if (animation != null)
        {
            animation.Play(ANIMATION_ID_NEUTRAL);
            animation.CrossFade(getAnimationName(), 1.0f); // fade over 1 second
        }
    }

    /// <summary>
    /// Failed wins over succeeded; a quest in neither state, or no quest, stays neutral.
    /// </summary>
    private string getAnimationName()
    {
        if (mCurrentQuest == null)
        {
            return ANIMATION_ID_NEUTRAL;
        }
        if (mCurrentQuest.failed)
        {
            return ANIMATION_ID_ANGRY;
        }
        if (mCurrentQuest.succeeded)
        {
            return ANIMATION_ID_FRIENDLY;
        }
        return ANIMATION_ID_NEUTRAL;
    }

    /// <summary>
    /// Toggles the popup of the clicked reward and closes every other reward popup, so at most one
    /// stays open.
    /// </summary>
    public void itemClicked(QuestRewardItemView item)
    {
        foreach(var i in rewards.itemViews)
        {
            if(i != item)
            {
                i.hidePopup();
            }
            else
            {
                if(i.expander.isExpanded())
                {
                    i.hidePopup();
                }
                else
                {
                    i.showPopup();
                }
            }
        }
    }

    public void dragWithPopupOpen(float x, float y)
    {}
}
