/*
 * Runs a step-by-step avatar editor: choose a gender, then pick one part per category from head to
 * title, then see a summary that can be saved through the avatar provider. setAssetProvider loads
 * each category's parts for both genders, and a gender choice points genderCategoryItems at one of
 * those lists, clears the working AvatarDescription and gives it a body and a random face.
 * setState is the single place a step is entered: it swaps the gender, category and summary
 * panels, fills the item views for the category and refreshes the step buttons from the highest
 * step reached. randomizeAvatar is a coroutine that walks the categories, and hide stops it
 * through mQuitRandomMode. setAssetProvider must run before any gender is selected or the view is
 * shown, because those paths read mProvider and the per-gender lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AOT;
using AOT.Avatar;
using AOT.Gui;
using AOT.SaveSystem;
using AOT.Views.Util;
using com.alvoria.anno.achievement;
using com.alvoria.anno.avatar;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using UnityEngine;
using AvatarCreatorServerStateOrder = com.alvoria.anno.gui.model
.AvatarProxy
.AvatarCreatorServerStateOrder;
using AvatarCreatorState = com.alvoria.anno.gui.model.AvatarProxy.AvatarCreatorState;

public class AvatarCreatorView : UiAnchorViewBehaviour {
    [Serializable]
    public class AvatarCreatorItemHolder
        : AOT.Views.Util.ItemHolder<AvatarCreatorItemView, AvatarDescription> { }

    /// <summary>
    /// Number of part categories loaded per gender; setBody treats the last of them (index 10) as
    /// the body.
    /// </summary>
    private const int NUM_CATEGORIES = 11;
    private const int NUM_OF_STATES = 13;
    private const int BACKGROUND_IMAGES = 2;
    private const int TABLEBACKGROUNDOFFSET = 224;
    private const int TABLE_BUTTON_BACKGROUND_SIZE = 320;
    private const int NUMBER_OF_TABLE_COLUMNS = 2;
    private const float TABLEBACKGROUNDSCALE = 1.5f;
    /// <summary>
    /// Each category gets this many successive random picks during randomizeAvatar, each followed
    /// by a summary refresh.
    /// </summary>
    private const int RANDOM_ELEMENST_PER_CATEGORY = 2;
    private const int PANEL_POSITION_CORRECTION = 76;
    /// <summary>
    /// Total delay budget per random pick, divided by a random count of 5 to 9, so each pick waits
    /// between about 0.056 s and 0.1 s.
    /// </summary>
    private const float RANDOMIZIATION_TIME = 0.5f;
    /// <summary>
    /// Extra sprite slots in mAvatarDesc.spriteName that receive the second layer of a female hat
    /// or hair (see setElement).
    /// </summary>
    private const int HAT_BACKGROUND = 12;
    private const int HAIR_BACKGROUND = 13;

    public AvatarPartUnlockTable avatarPartUnlockTable;

    [NonSerialized]
    public Color savedEyeBrowColor;
    [NonSerialized]
    public double savedEyeBrowValue;
    [NonSerialized]
    public Color savedHairColor;
    [NonSerialized]
    public double savedHairValue;
    [NonSerialized]
    public Color savedFacialColor;
    [NonSerialized]
    public double savedFacialValue;

    /// <summary>
    /// Colliders indexed by creator state; disabling one makes that step's button in the right bar
    /// unclickable.
    /// </summary>
    public BoxCollider[] activatedCreationStepsPanelButtons;

    public ExpanderCollapserInternal expanderCollapser { get { return minimizer.expanderCollapser; } }

    public UILabelLoca beardAccessoireLabel;

    public UIDraggablePanel categoryItemDraggabelPanel;

    public Transform categoryItemPanelBackgroundDimensions;
    public Transform categoryItemPanelBackgroundOverlayDimensions;

    public AvatarCreatorItemHolder categoryItems;

    public UILabelLoca categoryLabel;
    private readonly string[] mBeardAccessoireLabelTextIDs =
    {
        "accessories",
        "FacialHair"
    };

    private readonly string[] mMaleCategoryLabelTextIDs =
    {
        "advisorChooseAvatarFace",
        "advisorChooseAvatarEyes",
        "advisorChooseAvatarEyebrows",
        "advisorChooseAvatarNose",
        "advisorChooseAvatarMouth",
        "advisorChooseAvatarHair",
        "advisorChooseAvatarBeard",
        "advisorChooseAvatarClothes",
        "advisorChooseAvatarHat",
        "advisorChooseAvatarTitle"
    };

    private readonly string[] mFemaleCategoryLabelTextIDs =
    {
        "advisorChooseAvatarFace",
        "advisorChooseAvatarEyes",
        "advisorChooseAvatarEyebrows",
        "advisorChooseAvatarNose",
        "advisorChooseAvatarMouth",
        "advisorChooseAvatarHair",
        "advisorChooseAvatarAccessory",
        "advisorChooseAvatarClothes",
        "advisorChooseAvatarHat",
        "advisorChooseAvatarTitle"
    };

    public ButtonActiveInactive createButton;
    /// <summary>
    /// Step buttons indexed by creator state, whose background shows active, completed, locked or
    /// deactive.
    /// </summary>
    public SwitchAvatarStepButtons[] creationSteps;
    public ButtonDragPanelContentFocus[] creationStepsFocusIndicators;

    /// <summary>
    /// Points at either the male or the female list array after a gender is chosen and is indexed
    /// by server category; it stays null until then, which setBody and setRandomElement check for.
    /// </summary>
    private List<AvatarAssetCategoryDescription>[] genderCategoryItems;

    public GameObject genderSelectionPanel;

    /// <summary>
    /// Working description of the avatar being edited; item views and the summary are refreshed
    /// from it and onCreate saves it.
    /// </summary>
    private AvatarDescription mAvatarDesc;
    private List<AvatarAssetCategoryDescription>[] mCategoriesFemaleItemsList;
    private List<AvatarAssetCategoryDescription>[] mCategoriesMaleItemsList;
    /// <summary>
    /// True while randomizeAvatar runs; gender selection, revert, create and a second randomize are
    /// ignored during that time.
    /// </summary>
    private bool mIsRandomMode;
    /// <summary>
    /// Set by hide to make the running randomizeAvatar loop stop early; the coroutine clears it
    /// again when it ends.
    /// </summary>
    private bool mQuitRandomMode;

    private IAvatarProvider mProvider;
    private AvatarGender mSelectedGender;

    public ExpanderCollapser minimizer;

    public ButtonActiveInactive randomButton;
    public ButtonActiveInactive revertButton;
    public GameObject shareButton;

    public UITableAligned summaryTable;
    public StateMachine stateManager;
    public AvatarCreatorItemView summaryAvatar;
    public GameObject summarySelectionPanel;

    public UILabel activeRevertButtonLabel;
    public UILabel inactiveRevertButtonLabel;

    private readonly UnityEngine.Color[] mColors =
    {
        new UnityEngine.Color(0.7254902f, 0.2711524f, 0.05974625f),
        new UnityEngine.Color(0.1380546f, 0.13985857f, 0.18431373f),
        new UnityEngine.Color(0.8901961f, 0.81960785f, 0.5764706f),
        new UnityEngine.Color(0.61960787f, 0.6431373f, 0.6784314f),
        new UnityEngine.Color(0.78431374f, 0.6039216f, 0.23529412f),
        new UnityEngine.Color(0.59607846f, 0.54509807f, 0.45882353f),
        new UnityEngine.Color(0.827451f, 0.627451f, 0.34509805f),
        new UnityEngine.Color(1f, 0.78431374f, 0.47058824f),
        new UnityEngine.Color(0.5955882f, 0.41831696f, 0.22772491f) //hellbraun
    };

    /// <summary>
    /// Indices, within the filtered hat candidate list, of the two most recent random hats, newest
    /// first; -1 means no pick yet.
    /// </summary>
    private readonly int[] mLastTwoRandomizedHats = { -1, -1 };

    public AvatarCreatorHighlights highlights;

    /// <summary>
    /// Highest step the user has reached; steps at or below it are shown as completed and clickable
    /// during creation.
    /// </summary>
    private int mHighestSelectedStateInRightBar;
    /// <summary>
    /// Set once the user picks a gender by hand; while it is false in edit mode every step button
    /// is offered as completed.
    /// </summary>
    private bool mGenderChangedByUser;
    private bool mAvatarHasChanged;
    /// <summary>
    /// Read and then set to true by setState; setInitialzeState sets it back to false when the view
    /// opens.
    /// </summary>
    private bool mShowRevertResetButton;

    /// <summary>
    /// One color chosen per randomize run and shared by eyebrows, hair and the beard or necklace
    /// slot so they match.
    /// </summary>
    private UnityEngine.Color mLastPickedRandomColor;

    /// <summary>
    /// True when the view opened with a saved avatar; it chooses between edit-mode and
    /// creation-mode step buttons.
    /// </summary>
    private bool mAvatarExistedAndWasLoaded;
    /// <summary>
    /// Enum.GetValues returns the values sorted by numeric value, so index 0 is the lowest state
    /// and the last index is the highest.
    /// </summary>
    private static readonly Array AVATAR_CREATOR_STATES =
        System.Enum.GetValues(typeof(AvatarCreatorState));
    private static readonly int LOWEST_AVATAR_CREATOR_STATE =
        (int)AVATAR_CREATOR_STATES.GetValue(0);
    private static readonly int HIGHEST_AVATAR_CREATOR_STATE =
        (int)AVATAR_CREATOR_STATES.GetValue(AVATAR_CREATOR_STATES.Length - 1);

    /// <summary>
    /// Used so that removing a candidate from a list drops exactly that instance, not an
    /// equal-looking one.
    /// </summary>
    private static readonly
    ReferenceEquality<AvatarAssetCategoryDescription> AVATAR_DESCRIPTION_EQUALITY =
        new ReferenceEquality<AvatarAssetCategoryDescription>();

    /// <summary>
    /// Shifts the history by one: the previous newest moves to slot 1 and the new index goes to
    /// slot 0, so [3,-1] followed by 5 becomes [5,3].
    /// </summary>
    private void addElementNumberToLastRandomHatArray(int number) {
        mLastTwoRandomizedHats[1] = mLastTwoRandomizedHats[0];
        mLastTwoRandomizedHats[0] = number;
    }

    private Color pickRandomColor() { return mColors[UnityEngine.Random.Range(0, mColors.Length)]; }

    private void resetCategoryItemDraggablePanelPosition() {
        StartCoroutine(waitOneFrameAndResetPosition());
    }

    /// <summary>
    /// Waits one frame with yield null so the reset runs on the next frame rather than while the
    /// current state change is still being applied.
    /// </summary>
    private IEnumerator waitOneFrameAndResetPosition() {
        yield return null;

        categoryItemDraggabelPanel.ResetPosition();
        categoryItemDraggabelPanel.scrollBackToStartPosition(true);
        yield break;
    }

    /// <summary>
    /// Highlights are wired before setup because setup passes the selected gender to highlights.
    /// </summary>
    public override void Start() {
        base.Start();
        setupHighlights();

        setup();

        mAvatarHasChanged = false;
        mGenderChangedByUser = false;
    }

    private void setupHighlights() {
        // The highlights component works in server categories; this maps one to a creator state
        // and returns that step's collider, or null.
        highlights.getPanelButton = delegate(int serverCategory) {
            return getPanelButton(activatedCreationStepsPanelButtons,
                                  (AvatarCreatorServerStateOrder)serverCategory);
        };
        highlights.getNewUnlockStatusByPartId = avatarPartUnlockTable.getNewUnlockStatusByPartId;
    }

    private void setup() {
        // Keeps an existing description, so a second setup call (through init) reuses the same
        // instance.
        if(mAvatarDesc == null) {
            mAvatarDesc =
                new AvatarDescription(NUM_OF_STATES,
                                      15);
        }

        // Restarts the state machine on the gender step with clampState as its limit, then shows
        // only the gender panel and hides all bottom buttons.
        stateManager.start((int)AvatarCreatorState.SELECT_GENDER, clampState);
        stateManager.currentState = (int)AvatarCreatorState.SELECT_GENDER;

        categoryItems.dragPanel.gameObject.deactivate();
        genderSelectionPanel.activate();
        summarySelectionPanel.deactivate();

        createButton.setActive(false);
        randomButton.setActive(false);
        revertButton.setActive(false);

        categoryItems.setParent(this);

        highlights.setSelectedGender(mSelectedGender);
    }

    public override void show() {
        // The progress dialog is hidden again at the end of showInternal, which runs
        // synchronously.
        ProgressUtil.showProgressDialog(com.alvoria.anno.gui.ApplicationFacade.MSG_LOADING);
        showInternal();
    }

    private void showInternal() {
        setInitialzeState();

        expanderCollapser.expand();
        // Island rendering stays off while the creator is open; hide turns it back on.
        IslandRender.enableIslandRendering(false);

        ProgressUtil.hideProgressDialog();
    }

    private void setInitialzeState() {
        // The share button appears only when sharing is enabled in the options and the
        // social-sharing kill switch is not on.
        setShareButton(isSharingEnabled() &&
                       !AOT.KillSwitches.isEnabled(KillSwitch.SOCIAL_SHARING));
        mAvatarHasChanged = false;
        mShowRevertResetButton = false;
        // A null result means the player has no saved avatar, so the view starts on gender
        // selection and the revert button is labelled to restart.
        AvatarDescription savedAvatarDesc =
            summaryAvatar.avatarDisplayView.createAvatarDescription(mProvider.getPlayerAvatar());

        if(savedAvatarDesc == null) {
            mAvatarExistedAndWasLoaded = false;
            mHighestSelectedStateInRightBar = (int)AvatarCreatorState.SELECT_GENDER;
            setState((int)AvatarCreatorState.SELECT_GENDER);
            activeRevertButtonLabel.text = LocaManager.instance.getText("AVC", "restartavatar");
            inactiveRevertButtonLabel.text = LocaManager.instance.getText("AVC", "restartavatar");
        }
        else {
            // selectSavedGender calls reset, which clears the current mAvatarDesc, so the saved
            // description must be assigned after it or it would be wiped.
            selectSavedGender(mProvider.getPlayerAvatar());
            mAvatarDesc = savedAvatarDesc;
            mAvatarExistedAndWasLoaded = true;
            setState((int)AvatarCreatorState.SELECT_SUMMARY);
            activeRevertButtonLabel.text = LocaManager.instance.getText("AVC", "revertAvatar");
            inactiveRevertButtonLabel.text = LocaManager.instance.getText("AVC", "revertAvatar");
        }
    }

    private static bool isSharingEnabled() {
        SaveSystemProxy saveSystemProxie = ApplicationFacade
                                           .retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
        return saveSystemProxie.options.sharingEnabled;
    }

    private void setShareButton(bool visible) {
        shareButton.SetActive(visible);
        // Asks the table to lay itself out again, because showing or hiding a child changes its
        // spacing.
        summaryTable.repositionNow = true;
    }

    public override void hide() {
        // A running randomization cannot be stopped here directly; the flag makes its loop exit on
        // its next check.
        if(mIsRandomMode) {
            mQuitRandomMode = true;
        }
        expanderCollapser.collapse();
        highlights.clearHighlights(categoryItems);
        clearItemViews();
        // Parts the user has looked at lose their new marker for both genders when the view
        // closes.
        highlights.removeNewStatusFromSeenElements(mCategoriesMaleItemsList,
                                                   mCategoriesFemaleItemsList);
        IslandRender.enableIslandRendering(true);
    }

    private void clearItemViews() {
        foreach(AvatarCreatorItemView itemView in categoryItems.itemViews) {
            itemView.clear();
        }
    }

    public void setAssetProvider(IAvatarProvider provider) {
        mProvider = provider;
        // Both arrays are allocated even without a provider; their entries then stay null.
        mCategoriesFemaleItemsList = new List<AvatarAssetCategoryDescription>[NUM_CATEGORIES];
        mCategoriesMaleItemsList = new List<AvatarAssetCategoryDescription>[NUM_CATEGORIES];
        if(mProvider != null) {
            int maxElementNumberFromAnyCategory = readPartDefinitions();
            // Reserves as many item views as the largest category holds, so setItems can index
            // itemViews[i] for any category of either gender.
            categoryItems.reserve(maxElementNumberFromAnyCategory);
        }
    }

    /// <summary>
    /// Loads every category for both genders and returns the largest count found; for example, 7
    /// female and 9 male parts in one category count as 9, and the result is the maximum over all
    /// categories.
    /// </summary>
    private int readPartDefinitions() {
        int maxElementNumberFromAnyCategory = 0;
        for(int i = 0; i < NUM_CATEGORIES; i++) {
            mCategoriesFemaleItemsList[i] = mProvider.getAssetsForCategory(AvatarGender.FEMALE, i);
            mCategoriesMaleItemsList[i] = mProvider.getAssetsForCategory(AvatarGender.MALE, i);

            int maxElementsInCategoryFromAnyGender =
                Math.Max(mCategoriesFemaleItemsList[i].Count, mCategoriesMaleItemsList[i].Count);

            maxElementNumberFromAnyCategory =
                Math.Max(maxElementsInCategoryFromAnyGender, maxElementNumberFromAnyCategory);
        }
        return maxElementNumberFromAnyCategory;
    }


    public void setState(int nextState) {
        // Only ever raises the high-water mark, so going back to an earlier step keeps later steps
        // marked as reached.
        if(nextState >= mHighestSelectedStateInRightBar) {
            mHighestSelectedStateInRightBar = nextState;
        }

        // Must run before currentState is overwritten, because it compares the old state with the
        // new one to decide which panels to swap.
        updateCategoryDisplay(nextState);

        stateManager.currentState = nextState;
        if(stateManager.currentState == (int)AvatarCreatorState.SELECT_GENDER) {
            randomButton.setActive(false);
            categoryItems.dragPanel.gameObject.deactivate();
        } else {
            // Outside the gender step the random button is shown unless a randomization is already
            // running.
            randomButton.setActive(!mIsRandomMode);
        }

        highlights.stopCheckNewElementsVisibility();
        AvatarCreatorState selectedState = (AvatarCreatorState)nextState;
        // Items, labels and table size need a chosen gender, because they index
        // genderCategoryItems.
        if(selectedState != AvatarCreatorState.ERROR && mSelectedGender != null) {
            updateCategoryItems(selectedState);

            if(nextState != (int)AvatarCreatorState.SELECT_SUMMARY) {
                setCategoryLabel(nextState);
                updateTableBackgroundHeight(selectedState);

                // Creator states and server categories are numbered differently, so category lists
                // are always indexed through this conversion.
                int serverCategory = (int)AvatarProxy.getServerStateForState(selectedState);
                bool isAnyElementNew = highlights.updateElementHiglights(categoryItems,
                                                                         genderCategoryItems[
                            serverCategory],
                                                                         serverCategory,
                                                                         categoryItemDraggabelPanel
                                                                             .panel);
                // When no new parts are highlighted, the scroll panel is moved back to its start
                // one frame later.
                if(!isAnyElementNew) {
                    resetCategoryItemDraggablePanelPosition();
                }
            }
        }
        if((nextState == (int)AvatarCreatorState.SELECT_SUMMARY) && mSelectedGender != null) {
            setSummary();
        }
        // The step button refresh below sets the revert button again from mAvatarHasChanged and
        // the random-mode flag.
        revertButton.setActive(mShowRevertResetButton);
        mShowRevertResetButton = true;
        setCreationStepsButtonState();
    }

    /// <summary>
    /// Handles four transitions by comparing the old state with nextState: leaving gender shows the
    /// item panel, entering gender hides it, entering summary swaps the item panel for the summary,
    /// and leaving summary swaps back. Going straight from gender to summary runs the first and
    /// third, so only the summary panel ends up visible.
    /// </summary>
    private void updateCategoryDisplay(int nextState) {
        if(((AvatarCreatorState)stateManager.currentState) == AvatarCreatorState.SELECT_GENDER && stateManager.currentState != nextState) {
            genderSelectionPanel.deactivate();
            categoryItems.dragPanel.gameObject.activate();
        }

        if(nextState == (int)AvatarCreatorState.SELECT_GENDER && stateManager.currentState != nextState) {
            genderSelectionPanel.activate();
            categoryItems.dragPanel.gameObject.deactivate();
        }

        if(nextState == (int)AvatarCreatorState.SELECT_SUMMARY && stateManager.currentState != nextState) {
            // selected summary , please display summary
            categoryItems.dragPanel.gameObject.deactivate();
            summarySelectionPanel.activate();
        }

        if(stateManager.currentState == (int)AvatarCreatorState.SELECT_SUMMARY && stateManager.currentState != nextState) {
            summarySelectionPanel.deactivate();
            categoryItems.dragPanel.gameObject.activate();
        }
    }

    /// <summary>
    /// Ignores a missing array, an out-of-range state or an empty slot.
    /// </summary>
    private void triggerFocusIndicator(int state) {
        if(!ReferenceEquals(creationStepsFocusIndicators, null)
           && state >= 0 && state < creationStepsFocusIndicators.Length
           && !ReferenceEquals(creationStepsFocusIndicators[state], null)) {
            creationStepsFocusIndicators[state].trigger();
        }
    }

    /// <summary>
    /// Limits a state number to the lowest and highest values defined in AvatarCreatorState.
    /// </summary>
    private static int clampState(int highestPossibleState) { return
        Mathf.Clamp(highestPossibleState, LOWEST_AVATAR_CREATOR_STATE,
                    HIGHEST_AVATAR_CREATOR_STATE); }

    private void setCreationStepsButtonState() {
        if(mAvatarExistedAndWasLoaded) {
            setCreationStepsButtonStatesForEditingAvatar();
        } else {
            setCreationStepsButtonStatesForAvatarCreation();
        }
        triggerFocusIndicator(stateManager.currentState);

        // Create is offered only once the summary step has been reached, something has changed and
        // no randomization is running.
        createButton.setActive(mHighestSelectedStateInRightBar == (int)AvatarCreatorState.SELECT_SUMMARY
                               && mAvatarHasChanged && !mIsRandomMode);
        revertButton.setActive(mAvatarHasChanged && !mIsRandomMode);
    }

    private void setCreationStepsButtonStatesForAvatarCreation() {
        int selectedState = stateManager.currentState;
        // During creation the gender button is never clickable; going back to gender happens
        // through revert, which calls init.
        activateCreationStepsPanelButton(activatedCreationStepsPanelButtons, false,
                                         (int)AvatarCreatorState.SELECT_GENDER);
        SwitchAvatarStepButtons.ButtonState genderButtonTypeForState =
            selectedState == (int)AvatarCreatorState.SELECT_GENDER
            ? SwitchAvatarStepButtons.ButtonState.SELECT_DEACTIVE
            : SwitchAvatarStepButtons.ButtonState.SELECT_LOCKED;
        setButtonBackgroundType(creationSteps, genderButtonTypeForState,
                                (int)AvatarCreatorState.SELECT_GENDER);

        // Starts at 1 because the gender step was handled above; the current step is shown active
        // but not clickable.
        for(int i = 1; i < creationSteps.Length; i++) {
            if(i == selectedState) {
                setButtonBackgroundType(creationSteps,
                                        SwitchAvatarStepButtons.ButtonState.SELECT_ACTIVE, i);
                activateCreationStepsPanelButton(activatedCreationStepsPanelButtons, false, i);
            } else {
                setCreationStepLockedOrComplete(i);
            }
        }
    }

    private void setCreationStepsButtonStatesForEditingAvatar() {
        int selectedState = stateManager.currentState;

        // In edit mode every step is clickable until the user changes gender; from then on the
        // high-water mark decides, as in creation mode.
        for(int i = 0; i < creationSteps.Length; i++) {
            if(i == selectedState) {
                setButtonBackgroundType(creationSteps,
                                        SwitchAvatarStepButtons.ButtonState.SELECT_ACTIVE, i);
                activateCreationStepsPanelButton(activatedCreationStepsPanelButtons, false, i);
            } else if(!mGenderChangedByUser) {
                setButtonBackgroundType(creationSteps,
                                        SwitchAvatarStepButtons.ButtonState.SELECT_COMPLETED, i);
                activateCreationStepsPanelButton(activatedCreationStepsPanelButtons, true, i);
            } else {
                setCreationStepLockedOrComplete(i);
            }
        }
    }

    private void setCreationStepLockedOrComplete(int i) {
        // With a high-water mark of 4, steps up to 4 are completed and clickable and steps from 5
        // on are locked.
        bool isCompleted = i <= mHighestSelectedStateInRightBar;
        SwitchAvatarStepButtons.ButtonState buttonType = isCompleted
                                                         ?
                                                         SwitchAvatarStepButtons.ButtonState
                                                         .SELECT_COMPLETED
                                                         :
                                                         SwitchAvatarStepButtons.ButtonState.
                                                         SELECT_LOCKED;
        activateCreationStepsPanelButton(activatedCreationStepsPanelButtons, isCompleted, i);
        setButtonBackgroundType(creationSteps, buttonType, i);
    }

    /// <summary>
    /// Does nothing if the array is missing, the index is out of range or the slot is empty.
    /// </summary>
    private void setButtonBackgroundType(SwitchAvatarStepButtons[] buttons,
                                         SwitchAvatarStepButtons.ButtonState backgroundType,
                                         int state) {
        if(!ReferenceEquals(buttons, null) && state >= 0 && state < buttons.Length
           && !ReferenceEquals(buttons[state], null)) {
            buttons[state].activateBackground(backgroundType);
        }
    }

    private void
    activateCreationStepsPanelButton(BoxCollider[] buttons, bool setEnable, int state) {
        if(!ReferenceEquals(buttons, null) && state >= 0 && state < buttons.Length
           && !ReferenceEquals(buttons[state], null)) {
            buttons[state].enabled = setEnable;
        }
    }

    private BoxCollider getPanelButton(BoxCollider[] buttons, AvatarCreatorServerStateOrder serverCategory) {
        int state = (int)AvatarProxy.getStateForServerState(serverCategory);
        if(!ReferenceEquals(buttons, null) && state >= 0 && state < buttons.Length
           && !ReferenceEquals(buttons[state], null)) {
            return buttons[state];
        }
        return null;
    }

    public void advanceState() {
        // Moves one step forward but never past the summary; the value is clamped to the defined
        // states.
        int nextState = stateManager.currentState + 1;
        if(nextState <= (int)AvatarCreatorState.SELECT_SUMMARY) {
            int highestPossibleState = clampState(nextState);
            setState(highestPossibleState);
        }
    }

    private void updateCategoryItems(AvatarCreatorState currentAvatarCategoryState) {
        // Every view is deactivated first so that views beyond this category's item count stay
        // hidden; setItems then fills only the first Count views.
        foreach(AvatarCreatorItemView itemView in categoryItems.itemViews) {
            itemView.deactivateInput();
            itemView.deactivate();
        }

        highlights.clearHighlights(categoryItems);

        setItems(currentAvatarCategoryState);
    }

    private void setItems(AvatarCreatorState currentCategory) {
        int serverCategory = (int)AvatarProxy.getServerStateForState(currentCategory);
        List<AvatarAssetCategoryDescription> avatarElementsForGenderAndCategory =
            genderCategoryItems[serverCategory];
        // itemViews[i] is in range because setAssetProvider reserved views for the largest
        // category.
        for(int i = 0; i < avatarElementsForGenderAndCategory.Count; ++i) {
            AvatarCreatorItemView itemView = categoryItems.itemViews[i];
            itemView.isEmptyAvatarCreatorItem = avatarElementsForGenderAndCategory[i]
                .isNoneObjectInAvatarCreatorCategoryList;
            itemView.update(mAvatarDesc);
            itemView.setProperty((AvatarCreatorState)stateManager.currentState,
                                 avatarElementsForGenderAndCategory[i],
                                 mSelectedGender);
            itemView.popUp();

            ButtonDragPanelContentFocus focus =
                itemView.avatarCreatorButton.GetComponent<ButtonDragPanelContentFocus>();
            // In eyebrow, hair and beard steps, tapping an item centers it in the drag panel;
            // elsewhere the focus component is turned off.
            if(isColorSelectionCategory(currentCategory)) {
                focus.enabled = true;
                focus.DragPanelContentToCenter = itemView.avatarCreatorButton.transform;
            }else {
                focus.enabled = false;
            }
            // Hair and hat depend on each other, so each item view is asked to check the other
            // part when either category is shown.
            if(currentCategory == AvatarCreatorState.SELECT_HAIR) {
                itemView.checkIfHatNeedsToBeRemoved();
            }else if(currentCategory == AvatarCreatorState.SELECT_HAT) {
                itemView.checkIfHairNeedsToBeAdded();
            }
        }
        categoryItemDraggabelPanel.scrollBackToStartPosition(true);
    }

    private bool isColorSelectionCategory(AvatarCreatorState state) {
        return state == AvatarCreatorState.SELECT_EYEBROWS
               || state == AvatarCreatorState.SELECT_HAIR
               || state == AvatarCreatorState.SELECT_NECKLACE_OR_BEARD;
    }

    /// <summary>
    /// Sizes the background to the category's rows: 5 items in 2 columns make 3 rows, so the height
    /// is 320 * 3 * 1.5 + 224 = 1664 and the overlay is 1664 - 76 = 1588.
    /// </summary>
    private void updateTableBackgroundHeight(AvatarCreatorState state) {
        Vector3 bgDims = categoryItemPanelBackgroundDimensions.localScale;
        Vector3 colliderDims = categoryItemPanelBackgroundOverlayDimensions.localScale;

        AvatarCreatorServerStateOrder serverCategory = AvatarProxy.getServerStateForState(state);
        int numRows = setNumberOfRows(NUMBER_OF_TABLE_COLUMNS, genderCategoryItems[(int)serverCategory].Count);

        // An empty category returns -1 rows and leaves the previous size unchanged.
        if(numRows > 0) {
            bgDims.y = TABLE_BUTTON_BACKGROUND_SIZE * numRows * TABLEBACKGROUNDSCALE +
                       TABLEBACKGROUNDOFFSET;
            colliderDims.y = bgDims.y - PANEL_POSITION_CORRECTION;
            categoryItemPanelBackgroundDimensions.localScale = bgDims;
            categoryItemPanelBackgroundOverlayDimensions.localScale = colliderDims;
        }
    }

    private int setNumberOfRows(int numCols, int itemCount) {
        if(numCols > 0 && itemCount > 0) {
            // Rounds up so a half-filled last row still counts; 7 items in 2 columns give 4 rows.
            return (int)Mathf.Ceil(itemCount / (float)numCols);
        }
        return -1;
    }

    private void setCategoryLabel(int nextState) {
        if(mSelectedGender == null) {
            return;
        }

        // Clamped first so the label index is derived from a valid state.
        int labelTextState = clampState(nextState);
        setCategoryLabel(labelTextState, mSelectedGender.ordinal);
    }

    private void setCategoryLabel(int labelTextState, int index) {
        // Labels start at SELECT_HEAD; an earlier state gives a negative index, so no category
        // label is set.
        int categoryLabelTextIndex = labelTextState - (int)AvatarCreatorState.SELECT_HEAD;
        string textId = null;
        // Gender ordinal 1 selects the male label list and 0 the female one; the lists differ only
        // in the seventh entry.
        if(index == 1) {
            if(categoryLabelTextIndex >= 0) {
                textId = mMaleCategoryLabelTextIDs[categoryLabelTextIndex];
            }
        }
        else if(index == 0) {
            if(categoryLabelTextIndex >= 0) {
                textId = mFemaleCategoryLabelTextIDs[categoryLabelTextIndex];
            }
        }
        if(textId != null && categoryLabel.id != textId) {
            categoryLabel.id = textId;
            categoryLabel.setLocalizedText();
        }

        // The same ordinal picks the beard-or-accessory caption: 0 gives "accessories" and 1 gives
        // "FacialHair". The label is only re-localized when its id changes.
        if(index >= 0 && index < mBeardAccessoireLabelTextIDs.Length) {
            textId = mBeardAccessoireLabelTextIDs[index];
            if(beardAccessoireLabel.id == textId) {
                return;
            }
            beardAccessoireLabel.id = textId;
            beardAccessoireLabel.setLocalizedText();
        }
    }

    public void selectMaleAvatar()
    {
        // Ignored during randomization so the random run keeps a consistent gender and category
        // list.
        if (mIsRandomMode)
        {
            return;
        }
        mGenderChangedByUser = true;
        mAvatarHasChanged = true;
        selectGender(mCategoriesMaleItemsList, AvatarGender.MALE);
    }

    private void selectGender(List<AvatarAssetCategoryDescription>[] genderItems,
                              AvatarGender selectedGender) {
        genderCategoryItems = genderItems;
        mSelectedGender = selectedGender;
        // Choosing a gender restarts progress: the high-water mark drops to the head step.
        mHighestSelectedStateInRightBar = (int)AvatarCreatorState.SELECT_HEAD;
        // init must run before setState, because setState reads the freshly cleared description
        // and the new genderCategoryItems.
        init();
        createButton.setActive(false);
        randomButton.setActive(false);
        setState((int)AvatarCreatorState.SELECT_HEAD);
        highlights.setCreationStepsButtonNewHighlights();
    }

    /// <summary>
    /// reset clears the description and the views, setup puts the state machine and panels back on
    /// the gender step, and then a body and a random face are filled in.
    /// </summary>
    private void init() {
        reset();
        setup();
        setBody();
        selectRandomFace();
    }

    public void updateAvatarDescription(AvatarDescription description) {
        // Copies into the existing instance rather than replacing the reference, then marks the
        // avatar as changed.
        mAvatarDesc.deepCopy(description);
        mAvatarHasChanged = true;
    }

    public void selectFemaleAvatar()
    {
        if (mIsRandomMode)
        {
            return;
        }
        mGenderChangedByUser = true;
        mAvatarHasChanged = true;
        selectGender(mCategoriesFemaleItemsList, AvatarGender.FEMALE);
    }

    private void setBody() {
        if(genderCategoryItems == null) {
            return;
        }

        // The last category holds the body; its first entry is stored in the gender slot with a
        // white hue.
        AvatarAssetCategoryDescription avatarElement =
            genderCategoryItems[genderCategoryItems.Length - 1].first();

        mAvatarDesc.spriteName[(int)AvatarCreatorState.SELECT_GENDER] =
            avatarElement.layer0Name();
        avatarElement.hueShift = Color.white.packColor();
        mAvatarDesc.properties[(int)AvatarCreatorState.SELECT_GENDER] = avatarElement;
    }

    private void reset() {
        mAvatarDesc.clear();
        clearViews();
        highlights.removeCreationStepsButtonNewHighlights();
        summaryAvatar.clear();
        resetAvatarTitles();
    }

    private void clearViews() {
        foreach(AvatarCreatorItemView itemView in categoryItems.itemViews) {
            itemView.clear();
        }
    }

    private void resetAvatarTitles() {
        foreach(AvatarCreatorItemView itemView in categoryItems.itemViews) {
            itemView.title.text = string.Empty;
        }
    }

    public void setSummary() {
        summaryAvatar.setup(mAvatarDesc, mSelectedGender);
        // The summary is labelled with the current player's name from the global UI object.
        summaryAvatar.setAvatarName(com.alvoria.anno.@global.ui.mPlayerVO.name);
        summaryAvatar.handleStateExcludes();
    }

    private void selectRandomFace()
    {
        // Only face parts are randomized on a gender change; hair, clothes, hat and title are left
        // as reset left them.
        setRandomElement(AvatarCreatorState.SELECT_EYEBROWS, AvatarDescription.AVATAR_COLOR, null);
        setRandomElement(AvatarCreatorState.SELECT_EYES,     Color.white, null);
        setRandomElement(AvatarCreatorState.SELECT_NOSE,     Color.white, null);
        setRandomElement(AvatarCreatorState.SELECT_MOUTH,    Color.white, null);
        setRandomElement(AvatarCreatorState.SELECT_HEAD,     Color.white, null);
    }

    /// <summary>
    /// Chooses a part for one category and stores it through setElement. itemView is the currently
    /// chosen part, which is left out of the candidates so the pick changes; null keeps every
    /// candidate.
    /// </summary>
    private void setRandomElement(AvatarCreatorState avatarCreatorState,
                                  Color color,
                                  AvatarAssetCategoryDescription itemView) {
        int serverCategory = (int)AvatarProxy.getServerStateForState(avatarCreatorState);
        if(genderCategoryItems == null) {
            return;
        }
        List<AvatarAssetCategoryDescription> possibleRandomElements =
            getListOfPossibleRandomElements(itemView, serverCategory);
        int numberOfPossibleRandomElements = possibleRandomElements.count();

        AvatarAssetCategoryDescription avatarElement;

        // With no unlocked or visible candidates the category's first entry is used.
        if(numberOfPossibleRandomElements == 0) {
            avatarElement = genderCategoryItems[serverCategory][0];
        } else if (avatarCreatorState == AvatarCreatorState.SELECT_HAT) {
            // Range(0, 10000) yields 0 to 9999, and values up to 5000 count as a hat, so about
            // half of the picks choose a hat and the rest take the first entry.
            int randomNumber = UnityEngine.Random.Range(0, 10000);
            if (randomNumber <= 5000) {
                bool coiceIsValid = false;
                avatarElement = null;
                while (!coiceIsValid) {
                    int selectedHatId =
                        UnityEngine.Random.Range(0, numberOfPossibleRandomElements);
                    // Rejects the two most recent indices unless there are at most two candidates;
                    // with 4 candidates and a history of [2,0], only 1 or 3 is accepted.
                    if(numberOfPossibleRandomElements <= 2
                       || (selectedHatId != mLastTwoRandomizedHats[0]
                           && selectedHatId != mLastTwoRandomizedHats[1]))
                    {
                        avatarElement = possibleRandomElements[selectedHatId];
                        addElementNumberToLastRandomHatArray(selectedHatId);
                        coiceIsValid = true;
                    }
                }
            } else {
                avatarElement = genderCategoryItems[serverCategory][0];
            }
        } else {
            avatarElement =
                possibleRandomElements[
                    UnityEngine.Random.Range(0, numberOfPossibleRandomElements)];
        }

        // These three categories always take the run's shared color, whatever color was passed in,
        // so eyebrows, hair and beard match.
        if(avatarCreatorState == AvatarCreatorState.SELECT_EYEBROWS
           || avatarCreatorState == AvatarCreatorState.SELECT_HAIR
           || avatarCreatorState == AvatarCreatorState.SELECT_NECKLACE_OR_BEARD) {
            avatarElement.hueShift = mLastPickedRandomColor.packColor();
        } else {
            avatarElement.hueShift = color.packColor();
        }

        setElement(avatarCreatorState, avatarElement);
    }

    private List<AvatarAssetCategoryDescription> getListOfPossibleRandomElements(AvatarAssetCategoryDescription itemView, int currentCategoryState) {
        // Special-event parts qualify only when unlocked; other parts qualify when visible or
        // unlocked.
        List<AvatarAssetCategoryDescription> possibleRandomElements =
            genderCategoryItems[currentCategoryState].where(
                desc => (desc.isForSpecialEvent() && avatarPartUnlockTable.getUnlockStatusByPartId(desc.partId))
                    ||  (!desc.isForSpecialEvent() && (desc.isVisible() || avatarPartUnlockTable.getUnlockStatusByPartId(desc.partId)))
            ).toList();
        if(itemView != null) {
            // Removes the first part with the same partId and stops at once, so the list is not
            // iterated after it has been changed.
            foreach(AvatarAssetCategoryDescription description in possibleRandomElements) {
                if(description.partId == itemView.partId) {
                    possibleRandomElements.remove(description, AVATAR_DESCRIPTION_EQUALITY);
                    break;
                }
            }
        }
        return possibleRandomElements;
    }

    private void setElement(AvatarCreatorState avatarCreatorState,
                            AvatarAssetCategoryDescription description) {
        mAvatarDesc.properties[(int)avatarCreatorState] = description;
        // A title has no sprite of its own, so only its properties slot is set.
        if(avatarCreatorState != AvatarCreatorState.SELECT_TITLE) {
            mAvatarDesc.spriteName[(int)avatarCreatorState] = description.layer0Name();
        }

        // For female avatars a hat or hair also fills a second sprite slot from the part's second
        // layer.
        if(mSelectedGender == AvatarGender.FEMALE) {
            switch(avatarCreatorState) {
            case AvatarCreatorState.SELECT_HAT:
                setAsset(description, HAT_BACKGROUND);
                break;
            case AvatarCreatorState.SELECT_HAIR:
                setAsset(description, HAIR_BACKGROUND);
                break;
            }
        }
    }

    private void setAsset(AvatarAssetCategoryDescription categoryElement, int cat) {
        mAvatarDesc.spriteName[cat] = categoryElement.layer1Name();
    }

    public void onRevert()
    {
        // Revert discards every change: flags are cleared and the saved avatar, if there is one,
        // is loaded again.
        mGenderChangedByUser = false;
        mAvatarHasChanged = false;
        AvatarDescription savedAvatarDesc =
            summaryAvatar.avatarDisplayView.createAvatarDescription(mProvider.getPlayerAvatar());

        if(savedAvatarDesc == null) {
            // Without a saved avatar a running randomization blocks the restart.
            if (mIsRandomMode)
            {
                return;
            }

            // Any exception thrown by init is discarded, so the step buttons below are still
            // refreshed.
            try {
                init();
            } catch(Exception) {
            }

            // init already moved the state machine back to gender; this resets the high-water mark
            // to match.
            mHighestSelectedStateInRightBar = (int)AvatarCreatorState.SELECT_GENDER;
            setCreationStepsButtonState();
        } else {
            // Same order as when the view opens: select the gender (which clears the description)
            // before assigning the saved one.
            selectSavedGender(mProvider.getPlayerAvatar());
            mAvatarDesc = savedAvatarDesc;
            setState((int)AvatarCreatorState.SELECT_SUMMARY);
        }
    }

    public void onCreate() {
        if(!mIsRandomMode) {
            // Other listeners get the local description before the converted form is handed to the
            // provider to save.
            sendNotification("AVATAR_UPDATED_LOCAL", mAvatarDesc);
            mProvider.saveAvatar(
                mAvatarDesc.convert(mSelectedGender));
            viewDescription.requestHide();
            createButton.setActive(false);
            // A saved avatar now exists, so the revert button changes from restart to revert.
            activeRevertButtonLabel.text = LocaManager.instance.getText("AVC", "revertAvatar");
            inactiveRevertButtonLabel.text = LocaManager.instance.getText("AVC", "revertAvatar");
        }
    }

    public void onRandomize() {
        if(mIsRandomMode) {
            return;
        }

        // Bottom buttons stay hidden for the whole run; randomizeAvatar turns them back on when it
        // finishes normally.
        revertButton.setActive(false);
        createButton.setActive(false);
        randomButton.setActive(false);

        StartCoroutine(randomizeAvatar());
    }

    private IEnumerator randomizeAvatar() {
        mIsRandomMode = true;
        mLastPickedRandomColor = pickRandomColor();
        var state = (AvatarCreatorState)stateManager.currentState;
        // From the summary the run starts at the head; from any other step it switches to the
        // summary and starts at the current step, so earlier categories are kept.
        if(state == AvatarCreatorState.SELECT_SUMMARY) {
            state = AvatarCreatorState.SELECT_HEAD;
        } else {
            setState((int)AvatarCreatorState.SELECT_SUMMARY);
        }
        // Advances by adding 1 to the state, relying on the categories being numbered
        // consecutively and ending just before SELECT_SUMMARY.
        while(state != AvatarCreatorState.SELECT_SUMMARY && !mQuitRandomMode) {
            if(state == AvatarCreatorState.SELECT_TITLE) {
                // The title is not randomized; it is set to the category's first entry.
                if(genderCategoryItems != null) {
                    int currentCategoryState = (int)AvatarProxy.getServerStateForState(state);

                    AvatarAssetCategoryDescription description =
                        genderCategoryItems[currentCategoryState][0];
                    setElement(state, description);
                    setSummary();
                }
            } else {
                int numberOfRandomizations =
                    UnityEngine.Random
                    .Range(5,
                           10);
                // Read once before the inner loop, so both picks exclude only the part that was
                // chosen at the start, and the second pick may repeat the first.
                AvatarAssetCategoryDescription itemview =
                    mAvatarDesc.properties[(int)state];
                for(int i = 0; i < RANDOM_ELEMENST_PER_CATEGORY && !mQuitRandomMode; i++) {
                    setRandomElement(state, getColorForState(state), itemview);
                    setSummary();
                    yield return new WaitForSeconds(RANDOMIZIATION_TIME / numberOfRandomizations);
                }
            }
            state = (AvatarCreatorState)((int)state + 1);
        }

        // setCreationStepsButtonState still sees random mode and hides create and revert, so they
        // are switched on explicitly afterwards.
        if(!mQuitRandomMode) {
            mAvatarHasChanged = true;
            setCreationStepsButtonState();
            revertButton.setActive(true);
            createButton.setActive(true);
            randomButton.setActive(true);
        }else {
            // An interrupted run leaves the buttons as they are and clears the flag so the next
            // run is not stopped at once.
            mQuitRandomMode = false;
        }

        mIsRandomMode = false;
    }

    private Color getColorForState(AvatarCreatorState state) {
        switch(state) {
        case AvatarCreatorState.SELECT_HAIR:
            return AvatarDescription.AVATAR_COLOR;
        case AvatarCreatorState.SELECT_EYEBROWS:
            return AvatarDescription.AVATAR_COLOR;
        case AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
            // The beard-or-necklace slot takes the avatar color only for male avatars; female
            // accessories fall through to white.
            if(mSelectedGender == AvatarGender.MALE) {
                return AvatarDescription.AVATAR_COLOR;
            }
            break;
        }
        return Color.white;
    }

    public void drawAvatarDisplay() {
        // Rebuilds the display from the saved avatar. The description is created twice because
        // selectSavedGender resets and clears the first one.
        mSelectedGender = mProvider.getPlayerAvatar().gender;
        mAvatarDesc = summaryAvatar.avatarDisplayView
                      .createAvatarDescription(mProvider.getPlayerAvatar());

        if(mAvatarDesc != null && summaryAvatar.avatarDisplayView != null) {
            selectSavedGender(mProvider.getPlayerAvatar());
            mAvatarDesc = summaryAvatar.avatarDisplayView
                          .createAvatarDescription(mProvider.getPlayerAvatar());
            summaryAvatar.avatarDisplayView.update(mAvatarDesc);
            // Sets the beard-or-accessory caption for the saved gender; the beard state is used
            // only because it lies at or after SELECT_HEAD, so a valid label index results.
            setCategoryLabel((int)AvatarCreatorState.SELECT_NECKLACE_OR_BEARD,
                             mSelectedGender.ordinal);
            activeRevertButtonLabel.text = LocaManager.instance.getText("AVC", "revertAvatar");
            inactiveRevertButtonLabel.text = LocaManager.instance.getText("AVC", "revertAvatar");
        }
    }

    private void selectSavedGender(AvatarAssetDescription savedAvatar) {
        // Any gender other than male or female leaves the previous list and selection in place,
        // but the reset and body update below still run.
        if(savedAvatar.gender == AvatarGender.MALE) {
            genderCategoryItems = mCategoriesMaleItemsList;
            mSelectedGender = AvatarGender.MALE;
        } else if(savedAvatar.gender == AvatarGender.FEMALE) {
            genderCategoryItems = mCategoriesFemaleItemsList;
            mSelectedGender = AvatarGender.FEMALE;
        }

        reset();
        highlights.setSelectedGender(mSelectedGender);
        highlights.setCreationStepsButtonNewHighlights();
        setBody();
    }

    public void disableBottomButtons() {
        createButton.setActive(false);
        randomButton.setActive(false);
        revertButton.setActive(false);
    }

    /// <summary>
    /// The share notification is sent even during randomization, when onCreate does nothing.
    /// </summary>
    private void onShareAvatar() {
        sendNotification("SHARE_AVATAR_PRESSED");
        onCreate();
    }

    public void checkForNewUnlockedParts(int lastPlayerLevel, List<AchievementVO> achievements, List < string > newAchievements) {
        // The unlock table receives the current achievements before highlights compare parts of
        // both genders for new unlocks.
        avatarPartUnlockTable.achievements = achievements;
        highlights.checkForNewUnlockedParts(lastPlayerLevel, newAchievements, mCategoriesMaleItemsList, mCategoriesFemaleItemsList);
    }
}
