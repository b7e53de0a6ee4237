/*
 * Holds the player half of the level-up panel: level number, title and text, reward items and
 * avatar display. onLevelUp closes open reward popups, fills labels and rewards from the quest,
 * and restarts the step state machine. The machine is started lazily and limited by clampSteps, so
 * it can only move forward, up to state 4. The avatar is drawn only after a provider is set.
 */
using RalroTix;
using RalroTix.Util;
using RalroTix.Resources;

using Array = flash.Array;
using com.alvoria.anno.item;
using com.alvoria.anno.quest;
using AOT.Avatar;

[System.Serializable]
public class PlayerLevelUpView : IRewardHolder {
    private const string LEVEL_UP_TITLE_LOCA_KEY = "playerLevelUpTitle";
    private const string LEVEL_UP_TEXT_LOCA_KEY = "playerLevelUpText";
    public UnityEngine.GameObject holder;
    public RewardItemHolder rewards;
    public AvatarDisplayView avatarDisplayView;
    public UILabel levelUpTitle, levelUpText, levelLabel;
    public StateMachine levelUpStates;
    public AvatarPartUnlockTable avatarPartUnlockTable;

    private AvatarDescription mAvatarDesc;
    private IAvatarProvider mProvider;

    /// <summary>
    /// The machine is started once, with clampSteps as its limiter, and reset on every call.
    /// </summary>
    public void resetSteps() {
        if(!levelUpStates.hasBeenStarted) {
            levelUpStates.start(0, clampSteps);
        }
        levelUpStates.reset();
    }

    public void itemClicked(QuestRewardItemView item) {
        rewards.itemViews.toggleItem(item);
    }

    public void dragWithPopupOpen(float x, float y) {}

    public void onLevelUp(RunningQuestVO levelUp) {
        // Popups are closed immediately, before the reward list is rebuilt.
        hideRewardPopupsNow();
        rewards.setParent(this);

        // Labels are set only when the definition name contains an integer; otherwise the previous
        // texts stay.
        var levelNr = E.extractFirstInt(levelUp.definition.name);
        if (levelNr.wasIntFound) {
            levelLabel.setNumberText(levelNr.firstInt);
            levelUpTitle.setLocalizedLabelText(LEVEL_UP_TITLE_LOCA_KEY);
            levelUpText.setLocalizedLevelUpText(LEVEL_UP_TEXT_LOCA_KEY, levelNr.firstInt);
        }

        rewards.setItems(LevelUpScreenView.generateLevelUpRewards(levelUp.entityNr));
        resetSteps();
    }

    public void onLevelUpCheat() {
        levelLabel.setNumberText(100);
        levelUpTitle.setLocalizedLabelText(LEVEL_UP_TITLE_LOCA_KEY);
        levelUpText.setLocalizedLevelUpText(LEVEL_UP_TEXT_LOCA_KEY, 100);
        rewards.setItems(LevelUpScreenView.generateLevelUpRewards(142));
        resetSteps();
    }

    /// <summary>
    /// Keeps a requested state between the current state and 4, so steps never go back. With
    /// current state 2, a request of 1 gives 2 and a request of 6 gives 4.
    /// </summary>
    private int clampSteps(int category) {
        return UnityEngine.Mathf.Clamp(category, levelUpStates.currentState, 4);
    }

    private void hideRewardPopups() {
        foreach (QuestRewardItemView rewardItem in rewards.itemViews) {
            if(rewardItem.expander.isExpanded()) {
                rewardItem.hidePopup();
            }
        }
    }

    private void hideRewardPopupsNow() {
        foreach (QuestRewardItemView rewardItem in rewards.itemViews) {
            rewardItem.hidePopupNow();
        }
    }

    public void setAssetProvider(IAvatarProvider provider) {
        mProvider = provider;
    }

    /// <summary>
    /// Without a provider nothing is drawn. In the overload below, a null description is stored but
    /// not drawn.
    /// </summary>
    public void drawAvatarDisplay() {
        if (mProvider == null) 
            return;

        AvatarDescription desc = avatarDisplayView.createAvatarDescription(mProvider.getPlayerAvatar());
        drawAvatarDisplay(desc);
    }

    public void drawAvatarDisplay(AvatarDescription desc) {
        mAvatarDesc = desc;
        
        if(mAvatarDesc != null && avatarDisplayView != null)
            avatarDisplayView.update(mAvatarDesc);
    }
}
