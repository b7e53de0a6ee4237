/*
 * Shows one candidate avatar part inside a list of the avatar creator and keeps a private
 * AvatarDescription that update refills from the given description. setProperty places the
 * candidate into the slot numbered by the current state, tints it with the color stored for its
 * category, and picks a frame, which also decides whether input is accepted. It then resets
 * sprites excluded by other parts. apply either opens a color picker or pushes the description to
 * the parent AvatarCreatorView and advances its state; the picker calls back through selectedColor
 * and confirmedColor. setup or update must run before setProperty, apply or the color callbacks,
 * since mAvatarDescription is created in update.
 */
using UnityEngine;
using com.alvoria.anno.gui.model;
using AOT.Avatar;
using com.alvoria.anno.avatar;
using AOT.Gui;
using RalroTix;
using RalroTix.Util;
using AOT.Views.Util;
using RalroTix.Gui;
using AvatarCreatorState = com.alvoria.anno.gui.model.AvatarProxy.AvatarCreatorState;

public class AvatarCreatorItemView : MonoBehaviour, AOT.Views.IItemView<AvatarDescription>, IAvatarColorCallback
{
    //index of hat background in sprite sheet	
    private const int HAT_BACKGROUND = 12;
    //index of hair background in sprite sheet	
    private const int HAIR_BACKGROUND = 13;
    public AvatarDisplayView avatarDisplayView;
    public ExpanderCollapser expanderCollapser;
    public GameObject showColorSelection;
    public GameObject textureParent;
    public UILabel title;
    public UILabel avatarName;
    public GameObject avatarCreatorButton;
    public GameObject standardFrame;
    public GameObject premiumFrame;
    public GameObject selectedFrame;
    public GameObject forshadowingFrame;
    public AvatarPartUnlockTable avatarPartUnlockTable;
    public bool usesColorPicker;
    public bool isEmptyAvatarCreatorItem;
    
    /// <summary>
    /// Unlock entry found by handleFrames; apply passes it to the part view when the foreshadowing
    /// frame is showing.
    /// </summary>
    private UnlockEntry mLockedAvatarPartInfo;
    private AvatarGender mCurrentGender; 
    /// <summary>
    /// Set only through the frame methods: selected and standard frames allow input, foreshadowing
    /// and premium frames deny it.
    /// </summary>
    private bool mInputAllowed;
    private AvatarCreatorColorSelectionView mSelectionView;
    private AvatarCreatorState mState;
    private AvatarDescription mAvatarDescription;
	
    public bool isNew {
        get;
        set;
    }
    public int partId {
        get;
        private set;
    }

    private void Start()
    {
        UIPanel panel = this.GetComponent<UIPanel>();
        if (panel != null) {
            Destroy(panel);
        }
    }
    //set avatar name of item
    public void setAvatarName(string name)
    {
        if (name != null) {
            this.avatarName.text = name;
        }
    }
    /// <summary>
    /// No bounds check of its own, so an index outside properties throws; callers also read slots 9
    /// and 10 directly.
    /// </summary>
    private AvatarAssetCategoryDescription getAvatarAssetDescriptionWithIndex(int idx)
    {
        return mAvatarDescription.properties[idx];
    }
	
	
    /// <summary>
    /// Returns idx unchanged, so a state's numeric value is used directly as its properties slot.
    /// </summary>
    private int calculateIndex(int idx)
    {
        return idx;
    }
    
    //color button will be displayed for some states
    private bool isColorSelectionState {
        // Male facial hair gets a picker but female necklaces do not, so gender must be set before
        // this is read.
        get {
            // <--- here you enable or disalbe color selection of specific AvatarCreatorState
            return mState == AvatarCreatorState.SELECT_HAIR
			|| 	   mState == AvatarCreatorState.SELECT_EYEBROWS
			||    (mState == AvatarCreatorState.SELECT_NECKLACE_OR_BEARD && mCurrentGender == AvatarGender.MALE) ;
        }
    }
		
	
    /// <summary>
    /// Getting the slot through getCategoryIndexFor makes indices 12 and 13 read slots 9 and 6.
    /// When any slot holds an element whose category maps to SELECT_HAIR and slot 9 carries
    /// lockedState "Hair", slot 9 and HAT_BACKGROUND are removed and the view is redrawn. Example:
    /// hair in slot 6 and a hat locked to "Hair" in slot 9 remove the hat and its background.
    /// </summary>
    public void checkIfHatNeedsToBeRemoved()
    {
        if (this.mAvatarDescription.properties == null) {
            return;
        }
        
        for (int i = 0; i < mAvatarDescription.properties.Length; ++i) {
            int spriteIndex = this.getCategoryIndexFor(i);
            if (getAvatarAssetDescriptionWithIndex(spriteIndex) != null && this.getAvatarAssetDescriptionWithIndex(9) != null) {
                AvatarCreatorState nextState = this.getAvatarAssetDescriptionWithIndex(spriteIndex).category.getStateFrom();
                if (nextState == AvatarCreatorState.SELECT_HAIR) {
                    string hatLockState = this.getAvatarAssetDescriptionWithIndex(9).lockedState;
                    if (hatLockState == "Hair") {
                        this.mAvatarDescription.removeAvatarHatAndBackground(9);
                        this.mAvatarDescription.removeAvatarHatAndBackground(HAT_BACKGROUND);
                        this.update(this.mAvatarDescription);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only for female avatars. When slot 9 holds an element not locked to "Hair", sprite 6 and
    /// HAIR_BACKGROUND are activated; the check does not use i, so the same calls run once per
    /// property.
    /// </summary>
    public void checkIfHairNeedsToBeAdded()
    {
        if (this.mAvatarDescription.properties == null) {
            return;
        }
        
        if (this.mCurrentGender == AvatarGender.FEMALE) {
            for (int i = 0; i < mAvatarDescription.properties.Length; ++i) {
                AvatarAssetCategoryDescription item;
                if ((item = this.getAvatarAssetDescriptionWithIndex(9)) != null && item.lockedState != "Hair") {
                    this.avatarDisplayView.setSpriteActive(6);
                    this.avatarDisplayView.setSpriteActive(HAIR_BACKGROUND);
                }
            }
        }
    }
	
    //interface IAvatarColorCallback
    public void selectedColor(Color color)
    {
        //tint active sprite
        getAvatarAssetDescriptionWithIndex((int) mState).hueShift = color.packColor();
        // preferedColor keeps the last color picked in any category; apply seeds a newly opened
        // picker with it.
        if (mAvatarDescription.preferedColor != color) {
            mAvatarDescription.preferedColor = color;
        }
        // Only the three color states keep a per-category color; tintCategoryElement reads these
        // back when later parts are shown.
        switch(mState) {
            case AvatarCreatorState.SELECT_HAIR:
                    mAvatarDescription.hairColor = color;
                break;
            case AvatarCreatorState.SELECT_EYEBROWS:
                    mAvatarDescription.eyeBrowColor = color;
                break;
            case AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
                    mAvatarDescription.facialHairColor = color;
                break;
        }
        
        // The parent receives the changed description before this view redraws from it.
        AvatarCreatorView parentView = this.itemController.getParent<AvatarCreatorView>();
        parentView.updateAvatarDescription(mAvatarDescription);
        this.update(mAvatarDescription);
    }
    
    //interface IAvatarColorCallback
    public void confirmedColor()
    {
        // The picker is destroyed before the description goes to the parent and the state
        // advances.
        Destroy(mSelectionView.gameObject);
        advanceState();
    }
    
    public void destroyColorPicker()
    {
        // Returns early when no picker was ever opened; clear relies on this.
        if (mSelectionView == null) {
            return;
        }
        if (mSelectionView.gameObject != null) {
            Destroy(mSelectionView.gameObject);
        }
    }

    //interface IItemView
    public ItemController itemController {
        get;
        set;
    }
    
    //interface IItemView
    public void setup()
    {	
    }
    
    private int getSpriteIndexFromGuiTable(int i)
    {
        return this.getSpriteIndexWithoutEmptyElements(i);
    }
    
    /// <summary>
    /// Maps slots while skipping 10 and 11: 0 to 9 stay the same, 10 and 11 give -1, and higher
    /// slots shift down by two, so HAT_BACKGROUND 12 becomes 10 and HAIR_BACKGROUND 13 becomes 11.
    /// </summary>
    private int getSpriteIndexWithoutEmptyElements(int i)
    {
        if (i < 10) {
            return i;
        }
        else if (i < HAT_BACKGROUND) {
            return -1;
        }
        else {
            return i-2;
        }
    }
    
    //interface IItemView
    public void update(AvatarDescription description)
    {		
        // The private description is refilled before drawing, so everything below reads the new
        // values.
        this.prepareAvatarDescriptionWithConstantLength(description);
        if (this.avatarDisplayView != null) {
            this.avatarDisplayView.update(mAvatarDescription);
        }
        
        // Slot 10 holds the title element; a missing element or an empty displayName clears the
        // label rather than localizing it.
        if (getAvatarAssetDescriptionWithIndex(10) != null) {
            string localTitle = getAvatarAssetDescriptionWithIndex(10).displayName;
            if (localTitle.Length == 0) {
                this.title.text = string.Empty;
            }
            else {
                this.title.setLocalizedAvatarTitle(localTitle);
            }
        }
        else {
            this.title.text = string.Empty;
        }
         
        this.isNew = false;	
    }
    
    private void prepareAvatarDescriptionWithConstantLength(AvatarDescription description)
    {
        // Sized from the first description only; every later description is copied into this same
        // instance.
        if (mAvatarDescription == null) {
            mAvatarDescription = new AvatarDescription(description.properties.Length, description.spriteName.Length);
        }
        mAvatarDescription.deepCopy(description);
    }
    
    /// <summary>
    /// Maps each background slot to the slot of its owning part: HAT_BACKGROUND 12 gives 9,
    /// HAIR_BACKGROUND 13 gives 6, and other indices pass through.
    /// </summary>
    private int getCategoryIndexFor(int index)
    {
        if (index == HAT_BACKGROUND) {
            
            return 9;
        }
        if (index == HAIR_BACKGROUND) {
            return 6;
        }
        return index;
    }
    
    public void popUp()
    {
        // An inactive item is activated as a whole even when textureParent is set.
        if (!this.gameObject.activeInHierarchy) {
            this.activate(true, true);
            return;
        }
        if (this.textureParent != null) {
            this.textureParent.activate();
        }
        else {
            this.activate(true, true);
        }
    }
    //interface IItemView
    public void setup(AvatarDescription description, AvatarGender gender)
    {
        // Gender is stored before update so later color-state and hair checks see it.
        this.mCurrentGender = gender;
        this.update(description);
    }
    
    //interface IItemView
    public void clear()
    {
        if (this.avatarDisplayView != null) {
            this.avatarDisplayView.clear();
        }
        this.destroyColorPicker();
    }
	
    /// <summary>
    /// Each frame method shows exactly one of four frames and sets input. The collider stays
    /// enabled in every case except itemCannotBeUsedYet, so foreshadowed items still receive
    /// clicks, which apply sends to the part view.
    /// </summary>
    private void setSelectedFrame()
    {	
        this.premiumFrame.gameObject.SetActive(false);
        this.standardFrame.gameObject.SetActive(false);
        this.forshadowingFrame.gameObject.SetActive(false);
        this.selectedFrame.gameObject.SetActive(true);	
        this.allowInput();
        this.avatarCreatorButton.GetComponent<BoxCollider>().enabled = true;
    }
    
    private void setStandardFrame()
    {		
        this.premiumFrame.gameObject.SetActive(false);
        this.standardFrame.gameObject.SetActive(true);
        this.selectedFrame.gameObject.SetActive(false);	
        this.forshadowingFrame.gameObject.SetActive(false);
        this.allowInput();
        this.avatarCreatorButton.GetComponent<BoxCollider>().enabled = true;
    }

    private void setForshadowingFrame()
    {
        this.premiumFrame.gameObject.SetActive(false);
        this.standardFrame.gameObject.SetActive(false);
        this.selectedFrame.gameObject.SetActive(false);	
        this.forshadowingFrame.gameObject.SetActive(true);
        this.deactivateInput();
        this.avatarCreatorButton.GetComponent<BoxCollider>().enabled = true;
    }
    
    /// <summary>
    /// Premium frame, input denied and collider disabled, so the item takes no clicks at all.
    /// </summary>
    private void  itemCannotBeUsedYet()
    {
        this.premiumFrame.gameObject.SetActive(true);
        this.standardFrame.gameObject.SetActive(false);
        this.selectedFrame.gameObject.SetActive(false);
        this.forshadowingFrame.gameObject.SetActive(false);
        this.deactivateInput();
        this.avatarCreatorButton.GetComponent<BoxCollider>().enabled = false;
    }
    
    private void setTotallyInvisible()
    {
        // Hiding waits until the next frame; afterwards the parent UITable, if any, repositions so
        // the hidden item leaves no gap.
        E.execNextFrame( () => {
            this.gameObject.SetActive(false);
            UITable parentTable = this.gameObject.GetComponentInParent<UITable>();
            if (parentTable != null) {
                parentTable.repositionNow = true;
            }
        });
    }
    
    public void setProperty(AvatarCreatorState state, AvatarAssetCategoryDescription categoryElement, AvatarGender gender)
    {
        // partId stays -1 unless a tinted element comes back.
        this.partId = -1;
        this.mState = state;
        this.mCurrentGender = gender;
        AvatarAssetCategoryDescription tintedCategoryElement = this.tintCategoryElement(categoryElement);
        if (tintedCategoryElement == null) {
            return;
        }
        this.partId = tintedCategoryElement.partId;
        // handleFrames runs before the slot is overwritten, so it compares the candidate with the
        // part chosen earlier.
        this.handleFrames(tintedCategoryElement);
        int index = this.calculateIndex((int) mState);
        this.mAvatarDescription.properties[index] = tintedCategoryElement;
        this.avatarDisplayView.redrawBackgrounds(tintedCategoryElement, categoryElement.category.getStateFrom());
        this.handleText(tintedCategoryElement);
        // For SELECT_TITLE the sprite step is skipped, but excludes are still applied.
        if (state == AvatarCreatorState.SELECT_TITLE) {
            this.handleStateExcludes();
            return;
        }
        // The color is unpacked from the hueShift that tintCategoryElement just set.
        Color color = tintedCategoryElement.hueShift.unpackColor();
        this.avatarDisplayView.setSpriteName((int)state, tintedCategoryElement.layer0Name(), ref color);
        this.handleStateExcludes();
    }
    private void handleText(AvatarAssetCategoryDescription element)
    {
        if (element.displayName.Equals(string.Empty)) {
            this.title.text = string.Empty;
            return;
        }
        this.title.setLocalizedAvatarTitle(element.displayName);
    }
    
    private void handleFrames(AvatarAssetCategoryDescription element)
    {
        // The first matching check wins: a candidate with the same partId as the part in the
        // state's slot is shown as selected.
        if (getAvatarAssetDescriptionWithIndex((int) mState) != null && element.partId == getAvatarAssetDescriptionWithIndex((int) mState).partId) {
            this.setSelectedFrame();
            return;
        }
        // Special-event parts: unlocked gives the standard frame, not unlocked but activated gives
        // foreshadowing, and anything else hides the item.
        if (element.isForSpecialEvent()) {
            this.mLockedAvatarPartInfo = avatarPartUnlockTable.getUnlockEntryByPartId(element.partId);
            if (this.avatarPartUnlockTable.getUnlockStatusByPartId(element.partId)) {
                 this.setStandardFrame();
                 return;
            }
            if (element.isActivatedForSpecialEvent()) {
                this.setForshadowingFrame();
                return;
            }
            this.setTotallyInvisible();
            return;
        }
        this.mLockedAvatarPartInfo = this.avatarPartUnlockTable.getUnlockEntryByPartId(element.partId);
        // Ordinary parts are foreshadowed only when invisible, having an unlock entry and not yet
        // unlocked. Example: invisible, with an entry and unlock status false, gives
        // foreshadowing.
        if (!(element.isVisible() || this.mLockedAvatarPartInfo == null || this.avatarPartUnlockTable.getUnlockStatusByPartId(element.partId))) {
            this.setForshadowingFrame();
            return;
        }
        // Invisible with no unlock entry gives the premium frame. Every other case, visible parts
        // included, gets the standard frame.
        if (!element.isVisible() && this.mLockedAvatarPartInfo == null) {
            this.itemCannotBeUsedYet();
            return;
        }
        this.setStandardFrame();
    }
    
    
    //tints the categoryElement with the color stored for its category and returns it
    private AvatarAssetCategoryDescription tintCategoryElement(AvatarAssetCategoryDescription categoryElement)
    {
        AvatarCreatorState state = categoryElement.category.getStateFrom();
        // Categories other than the three color states are tinted white.
        Color preferedColor = Color.white;
        switch(state) {
            case AvatarCreatorState.SELECT_HAIR:
                preferedColor = mAvatarDescription.hairColor;
                break;
            case AvatarCreatorState.SELECT_EYEBROWS:
                preferedColor = mAvatarDescription.eyeBrowColor;
                break;
            case AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
                preferedColor = mAvatarDescription.facialHairColor;
                break;
        }
        // Changes and returns the same instance it was given.
        categoryElement.hueShift = preferedColor.packColor();
        return categoryElement;
    }
    
    //disable sprites that could not be displayed in conjuction with current state sprite
    public void handleStateExcludes()
    {
        // For each filled slot, lockedState names a category whose sprite is reset. When that
        // category is the current state, the slot's own state, the index cast, is reset instead.
        // Example: while hair is selected, a hat in slot 9 locked to "Hair" resets state 9 rather
        // than hair. Elements whose lockedState maps to SELECT_SUMMARY, unknown strings included,
        // are skipped.
        for (int j = 0; j < mAvatarDescription.properties.Length; ++j)  {
            AvatarAssetCategoryDescription item;
            if ((item = getAvatarAssetDescriptionWithIndex(j)) == null) {
                continue;
            }
            AvatarCreatorState state;
            if ((state = item.lockedState.getStateFrom()) == AvatarCreatorState.SELECT_SUMMARY) {
                continue;
            }
            if (mState == state) {
                this.avatarDisplayView.reset ((AvatarCreatorState)j);
            }
            else {
                this.avatarDisplayView.reset (state);
            }
        }
    }	
	
    public void apply()
    {
        // Input is denied under foreshadowing and premium frames; a click then opens the part view
        // only while the foreshadowing frame is visible.
        if (mInputAllowed) {
            if (isColorSelectionState && !isEmptyAvatarCreatorItem) {
                Transform parent = this.transform; 
                GameObject go = GameObjectExtensions.instantiate(this.showColorSelection,parent,parent );
                Vector3 pos = go.transform.localPosition; pos.z = -200; go.transform.localPosition = pos;
                this.mSelectionView = go.GetComponent<AvatarCreatorColorSelectionView>();
                mSelectionView.setCallbackProvider(this);
                // This also reaches selectedColor on this item through the callback, so the
                // current category's stored color becomes preferedColor and the parent is updated
                // before the highlight below.
                this.mSelectionView.selectedColor(this.mAvatarDescription.preferedColor);
                AvatarCreatorView avatarView =  this.itemController.getParent<AvatarCreatorView>();
                StateMachine stateManager = avatarView.stateManager;
                // The highlight follows the parent's state machine, not mState.
                switch((AvatarCreatorState)stateManager.currentState) {
                    case AvatarCreatorState.SELECT_EYEBROWS:
                        this.colorPickerSelectColor(this.mAvatarDescription.eyeBrowColor);
                        break;
                    case AvatarCreatorState.SELECT_HAIR:
                        this.colorPickerSelectColor(this.mAvatarDescription.hairColor);
                        break;
                    case AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
                        this.colorPickerSelectColor(this.mAvatarDescription.facialHairColor);
                        break;
                 }
                avatarView.disableBottomButtons();
            }
            else {
                this.advanceState();
            }
            return;
        }
        if (this.forshadowingFrame.activeInHierarchy) {
            UiViewExtensions.requestShow(UiView.ANNO_GUI_PART_VIEW, this.mLockedAvatarPartInfo);
        }
    }
    
    private void clearButtonBorder()
    {
        foreach(ButtonColorSelection button in this.mSelectionView.buttons) {
            button.GetComponent<ColorSelectionButtonHightlight>().selection.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Clears every border, then highlights each button whose color exactly equals selectionColor;
    /// the confirm buttons stay untouched.
    /// </summary>
    private void colorPickerSelectColor(Color selectionColor)
    {
        this.clearButtonBorder();
        foreach(ButtonColorSelection button in this.mSelectionView.buttons) {
            Color buttonColor = button.color;
            if (selectionColor == buttonColor) {
                button.GetComponent<ColorSelectionButtonHightlight>().selection.gameObject.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// The parent gets the description before it advances, so the next state starts from the
    /// current choices.
    /// </summary>
    private void advanceState()
    {        
        AvatarCreatorView parentView = this.itemController.getParent<AvatarCreatorView>();
        parentView.updateAvatarDescription(this.mAvatarDescription);
        parentView.advanceState();
    }
    
    //interface IItemView	
    public void deactivateInput()
    {
        this.mInputAllowed = false;
    }
    
    //interface IItemView
    public void allowInput()
    {
        this.mInputAllowed = true;
    }
    
    //interface IItemView	
    public void deactivateAvatar()
    {
        if (this.textureParent != null) {
            this.textureParent.deactivate();
        }
        else {
            this.deactivate(true, false);	
        }
    }
}
