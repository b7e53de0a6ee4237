/*
 * Shows a quest's goals and rewards in a popup placed next to a quest list entry, with an arrow
 * pointing at that entry. initialize stores the list bounds, fills the content and starts an
 * auto-hide timer. setPosition then follows the entry while expanded, keeps the popup inside the
 * list bounds, and requests a hide once the arrow leaves the header-to-footer area. Updates apply
 * only when their quest id matches the shown quest, and a quest with no conditions gets one extra
 * goal view showing its description text.
 */
using System.Collections.Generic;
using AOT.Gui;
using AOT.Views.Util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.trigger;
using RalroTix.Gui;
using RalroTix.Ui;
using UnityEngine;
using UUnityEngine = UnityEngine;

public class QuestDetailView : UiAnchorViewBehaviour, IUiHighlight
{
    public GoalHolder goals;
    public RewardHolder rewards;
    public ExpanderCollapser expander;

    public UnityEngine.GameObject acceptRewardsButton;
    public UnityEngine.GameObject arrow;

    public UILabel title;
    /// <summary>
    /// Delay before the auto-hide timer calls requestHide.
    /// </summary>
    public float timeToCollapsePopUpSeconds = 10;

    public QuestGVO mDescription;
    public RalroTix.Ui.UiHighlight highlight;

    public BoxCollider colliderHeader;
    public BoxCollider colliderFooter;
    public BoxCollider colliderArrow;

    /// <summary>
    /// Bounds of the quest list panel that the popup is kept inside; set by initialize.
    /// </summary>
    private Bounds mQuestListBounds;
    private Bounds mBounds;

    /// <summary>
    /// Extra goal view created for a quest with no conditions; while it is non-null, the accept
    /// rewards button stays hidden.
    /// </summary>
    private GameObject fakeViewForWhenThereAreNoQuestGoals;


    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get { return highlight; }
    }

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        stopPopupTimer();
        expander.collapse();
    }

    public void initialize(QuestGVO quest, float x, float y, Bounds questListPanelBounds)
    {
        mQuestListBounds = questListPanelBounds;
        setQuestDescription(quest);
        setExpanderPosition(x, y);
        setArrowPosition(y);
    }

    public void setPosition(float x, float y)
    {
        // Only an expanded popup follows the entry; while it is animating or collapsed the call is
        // ignored.
        if (expander.mode == ExpanderCollapser.Mode.EXPANDED)
        {
            setExpanderPosition(x, y);
            setArrowPosition(y);
            ensureExpanderVisible();
            if (checkIfShouldHide())
            {
                requestHide();
            }
        }
    }

    private void setArrowPosition(float y)
    {
        var position = arrow.transform.position;
        position.y              = y;
        arrow.transform.position = position;
    }

    private void setExpanderPosition(float x, float y)
    {
        var position = expander.transform.position;
        position.x                 = x;
        position.y                 = y;
        expander.transform.position = position;
    }

    private void ensureExpanderVisible()
    {
        calculateBounds();
        // Example: a popup top of 120 and a list top of 100 give deltaY -20, moving the popup
        // down. Bounds are recomputed after the first shift, so the bottom check sees the new
        // position.
        if(mBounds.max.y > mQuestListBounds.max.y)
        {
            float deltaY = mQuestListBounds.max.y - mBounds.max.y;
            setExpanderPositionOffset(deltaY);
        }
        if(mBounds.min.y < mQuestListBounds.min.y)
        {
            float deltaY = mQuestListBounds.min.y - mBounds.min.y;
            setExpanderPositionOffset(deltaY);
        }
    }

    private void setExpanderPositionOffset(float deltaY)
    {
        var positionY = expander.transform.position.y;
        setExpanderPosition(expander.transform.position.x, positionY + deltaY);
        // The arrow takes the popup's y from before the shift, so it keeps pointing at the entry
        // while the box moves.
        setArrowPosition(positionY);
        calculateBounds();
    }

    private void calculateBounds()
    {
        mBounds = NGUIMath.CalculateAbsoluteWidgetBounds(expander.transform);
    }

    public bool checkIfShouldHide()
    {
        // True when the arrow collider reaches above the top of the header collider or below the
        // bottom of the footer collider.
        return colliderArrow.bounds.max.y > colliderHeader.bounds.max.y ||
            colliderArrow.bounds.min.y < colliderFooter.bounds.min.y;
    }

    private void setQuestDescription(QuestGVO description)
    {
        // Set before updateRunningQuest, whose id check compares against this field.
        mDescription = description;

        title.text = description.title;
        updateRunningQuest(description);
        startPopupTimer();
    }

    public QuestGVO getQuestDescription()
    {
        return mDescription;
    }

    public void updateRunningQuest(QuestGVO updatedDescription)
    {
        // An update for another quest, or one arriving before any quest is set, is ignored; the
        // stored description itself is not replaced here.
        if (this.mDescription != null && updatedDescription.id == this.mDescription.id)
        {
            updateGoalItems(updatedDescription);
            // Runs after updateGoalItems so it sees whether the extra goal view exists.
            updateAcceptRewardsButton();
            rewards.setItems(updatedDescription.reward.getInternalList());
        }
    }

    public void deleteRunningQuest(int deleteId)
    {
        if (this.mDescription != null && deleteId == this.mDescription.id)
        {
            requestHide();
        }
    }

    public void updateQuestGoals(int questId)
    {
        if (expander.isExpanded() && mDescription != null && mDescription.id == questId)
            updateGoalItems(mDescription);
    }

    private void updateGoalItems(QuestGVO quest)
    {
        var conditions = quest.conditions.getInternalList();
        // No conditions: the goal list is emptied, and one extra view carries the quest's QUC
        // text, or empty text if none exists.
        if (conditions.Count == 0)
        {
            goals.setItems(new List<object>());

            if (this.fakeViewForWhenThereAreNoQuestGoals == null)
                this.fakeViewForWhenThereAreNoQuestGoals = instantiateQuestGoalItemView();


            if (this.fakeViewForWhenThereAreNoQuestGoals != null)
            {
                string descriptionText = string.Empty;
                if (locaManager.isTextAvailable("QUC", quest.questName))
                {
                    var localizedDescriptionText = locaManager.getText("QUC", quest.questName);
                    descriptionText = localizedDescriptionText;
                }
                setQuestGoalItemText(descriptionText);
            }
        }
        else
        {
            // Once conditions appear, the extra view is destroyed so the real goals replace it.
            if (this.fakeViewForWhenThereAreNoQuestGoals != null)
            {
                Destroy(fakeViewForWhenThereAreNoQuestGoals);
                fakeViewForWhenThereAreNoQuestGoals = null;
            }

            var filteredConditions = FilterVisibleQuestConditions(conditions);

            goals.setItems(filteredConditions);
        }

    }

    public static List<QuestConditionVO> FilterVisibleQuestConditions(List<object> conditions)
    {
        var filteredConditions = new List<QuestConditionVO>();

        // Each element is cast to QuestConditionVO, so any other type throws InvalidCastException;
        // only conditions whose trigger definition is visible are kept.
        foreach (QuestConditionVO condition in conditions)
        {
            TriggerDefinitionVO triggerDefinition = condition.triggerDefinition;

            if (triggerDefinition.visible)
                filteredConditions.Add(condition);
        }

        return filteredConditions;
    }

    private GameObject instantiateQuestGoalItemView()
    {
        GameObject questGoalGameObject = null;
		// The result is whatever the callback assigned before instantiate returns; if the callback
		// runs later, or the instance has no QuestGoalItemView, this returns null and the next
		// empty-conditions update tries again.
		this.goals.itemPrefab.instantiate(this.goals.itemTable.transform, this.goals.itemTable.transform, handle =>
			{
				var questGoalItemView = handle.GetComponent<QuestGoalItemView>();
				if (questGoalItemView != null)
					questGoalGameObject = questGoalItemView.gameObject;
			}, null);
        return questGoalGameObject;
    }

    private void setQuestGoalItemText(string txt)
    {
        if (this.fakeViewForWhenThereAreNoQuestGoals != null)
        {
            var questGoalItemView = fakeViewForWhenThereAreNoQuestGoals.GetComponent<QuestGoalItemView>();
            if (questGoalItemView != null)
            {
                questGoalItemView.description.text = txt;
            }
        }
    }

    private void startPopupTimer()
    {
        // Invoke finds requestHide by name, so renaming it stops the auto-hide.
        Invoke("requestHide", timeToCollapsePopUpSeconds);
    }

    private void stopPopupTimer()
    {
        CancelInvoke("requestHide");
    }




    public void requestHide()
    {
        // Goes through the quest detail list's hide request rather than calling hide directly.
        UiView.QUEST_DETAIL_LIST.tryHideRequest();
    }


    private void updateAcceptRewardsButton()
    {
        acceptRewardsButton.SetActive(canAcceptRewards() && fakeViewForWhenThereAreNoQuestGoals == null);
    }

    private bool canAcceptRewards()
    {
        return mDescription != null && mDescription.canAcceptRewards();
    }

    public void acceptQuestRewards()
    {
        // can't use a normal hide here, since hide() is also called when preparing to show this very view, and thus resulting in an expander collapse animation starting AFTER having issued the show, resulting in a permanently collapsed view
        // which apparently is not even possible to expand via the setPosition...

        ApplicationFacade.sendNotification("HIGHLIGHT_FINISH", mDescription, null);
        UiView.QUEST_DETAIL_LIST.requestHide();
        // Sent after the hide request, carrying the quest being shown.
        this.sendNotification("QUEST_AUTO_ACCEPT_REWARDS", mDescription);
    }

    public void showQuestScreen()
    {
        // Opens the full quest screen for the shown quest; the variant below opens it for any
        // given quest.
        UiView.QUEST.requestShow(mDescription);
    }

    public void showQuestScreenWithQuestGVO(QuestGVO _quest)
    {
        UiView.QUEST.requestShow(_quest);
    }

    /// <summary>
    /// Serializable holders, so goal and reward views and their data are set up in the inspector.
    /// </summary>
    [System.Serializable]
    public class GoalHolder : ItemHolder<QuestGoalItemView, QuestConditionVO>
    {
    }

    [System.Serializable]
    public class RewardHolder : ItemHolder<QuestRewardItemView, RewardEntryVO>
    {
    }
}
