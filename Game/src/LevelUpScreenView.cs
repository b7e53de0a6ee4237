/*
 * Runs the level-up panel, which shows either the player or the city sub-view and deactivates the
 * other. Level-up entry points store the quest, show the panel and fill the chosen sub-view. Step
 * advancing goes to the state machine of whichever sub-view is active. Only player level-ups start
 * the coroutine that may request a store review. acceptReward fires rewardAccepted with the
 * quest's entity number, sends a resource notification and asks to hide.
 */
using System;
using System.Collections.Generic;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using AOT.Gui;

using Array = flash.Array;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.quest;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.cost;
using com.alvoria.anno.components;
using com.alvoria.anno.gui.fullscreenPanel.levelUp.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo;
using System.Collections;
using com.alvoria.anno.gui.model;
using RalroTix.Review;
using RalroTix.Resources;

public class LevelUpScreenView : UiViewBehaviour {
    private RunningQuestVO mRunningQuestVo;
    public PlayerLevelUpView playerLevelUpView;
    public CityLevelUpView cityLevelUpView;
    public RalroTix.Event<int> rewardAccepted;
    public ExpanderCollapser expander;
    public UIDraggablePanel panel;

    private static readonly LocaManager sLocaManager = LocaManager.getInstance();

    /// <summary>
    /// The level is the first integer in the quest definition name, or 0 if there is none. After
    /// the notification, level 3 waits 7 minutes and levels 5, 7 and 9 wait 2 minutes before asking
    /// for a review. Any other level only reaches the final zero wait.
    /// </summary>
    private IEnumerator sendRateMeMessage(RunningQuestVO levelUp) {
        long levelReached = 0;
        RalroTix.E.ExtractFirstIntResult extractionResult = RalroTix.E.extractFirstInt(levelUp.definition.name);
        if(extractionResult.wasIntFound) {
            levelReached = extractionResult.firstInt;
        }

        switch(levelReached) {
            case 3:
                sendNotification ("RATE_LEVEL_REACHED");
                yield return new UnityEngine.WaitForSeconds(7 * 60);
                ReviewBinding.askForReview(
                    sLocaManager.getText("NOB", "askForReviewTitle"), 
                    sLocaManager.getText("NOB", "askForReviewMessage"), 
                    Definitions.instance.appId);
                break;
            case 5:
            case 7:
            case 9:
                sendNotification ("RATE_LEVEL_REACHED");
                yield return new UnityEngine.WaitForSeconds(2 * 60);
                ReviewBinding.askForReview(
                    sLocaManager.getText("NOB", "askForReviewTitle"), 
                    sLocaManager.getText("NOB", "askForReviewMessage"), 
                    Definitions.instance.appId);
                break;
        }
            
        yield return new UnityEngine.WaitForSeconds(0);
    }

    public void shareCityLevelUp() {
        sendNotification("SHARE_CITY_LEVEL_UP", mRunningQuestVo);
    }

    public void onPlayerLevelUp(PlayerLevelUpGVO levelUp) {
        onPlayerLevelUp(levelUp.runningQuestVO);
    }

    /// <summary>
    /// Stores the quest for acceptReward and shareCityLevelUp, then swaps to the player sub-view
    /// and starts the review coroutine.
    /// </summary>
    public void onPlayerLevelUp(RunningQuestVO levelUp) {
        mRunningQuestVo = levelUp;
        show();
        cityLevelUpView.holder.deactivate();
        playerLevelUpView.onLevelUp(levelUp);
        playerLevelUpView.holder.activate();
        StartCoroutine(sendRateMeMessage(levelUp));
    }

    /// <summary>
    /// The cheat entries leave mRunningQuestVo unchanged, so acceptReward then acts on the last
    /// real level-up, if there was one.
    /// </summary>
    public void onPlayerLevelUpCheat() {
        show();
        cityLevelUpView.holder.deactivate();
        playerLevelUpView.onLevelUpCheat();
        playerLevelUpView.holder.activate();
    }

    public void onCityLevelUp(CityLevelUpGVO levelUp) {
        onCityLevelUp(levelUp.runningQuestVO);
    }

    public void onCityLevelUp(RunningQuestVO levelUp) {
        mRunningQuestVo = levelUp;
        show();
        playerLevelUpView.holder.deactivate();
        cityLevelUpView.onLevelUp(levelUp);
        cityLevelUpView.holder.activate();
    }

    public void onCityLevelUpCheat() {
        show();
        playerLevelUpView.holder.deactivate();
        cityLevelUpView.onLevelUpCheat();
        cityLevelUpView.holder.activate();
    }

    public void setState(int currentStep) {
        getStateMachine().currentState = currentStep;
    }

    public void advanceState() {
        RalroTix.Util.StateMachine playerStateMachine = getStateMachine();
        // State 4 is the last step, the same upper bound that PlayerLevelUpView.clampSteps uses.
        // Advancing stops there.
        if(playerStateMachine.currentState != 4) {
            playerStateMachine.advanceState();
        }
    }

    public void acceptReward() {
        // Without a stored quest, only the hide request is sent.
        if(mRunningQuestVo != null) {
            rewardAccepted.fire(mRunningQuestVo.entityNr);
            sendNotification("GAIN_RESOURCES_LEVELUP", mRunningQuestVo);
        }

        viewDescription.requestHide(null);
    }

    private RalroTix.Util.StateMachine getStateMachine() {
        // The player machine is used while the player holder is active in the hierarchy; otherwise
        // the city machine is used.
        return playerLevelUpView.holder.activeInHierarchy ? playerLevelUpView.levelUpStates : cityLevelUpView.levelUpStates;
    }

    public static List<ComponentVO> generateLevelUpRewards(int entityId) {
        // Rewards are the ITEM_DESCRIPTION child components of the given entity in the zone
        // controller, returned as its internal list.
        return com.alvoria.anno.@global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM_DESCRIPTION, entityId).getInternalList();
    }

    public override void show() {
        expander.expand();
        panel.scrollBackToStartPosition(true);
    }

    public override void hide() {
        // Building popups, demand popups and reward popups are closed at once before the expander
        // collapses.
        foreach(CityLevelUpItemView buildingItemView in cityLevelUpView.buildings.itemViews) {
            buildingItemView.hidePopupNow();
        }

        cityLevelUpView.hideDemandPopups();
        cityLevelUpView.hideRewardPopups();
        expander.collapse();
    }
}
