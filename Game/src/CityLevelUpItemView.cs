/*
 * Building item for the level-up screen, showing an icon and a popup with the localized name and
 * tooltip like CityLevelItemView. It reaches its parent view through the LevelUpScreenMediator
 * rather than the item controller. Press and drag events on the item are passed to the enclosing
 * drag panel so the list still scrolls when a touch starts on an item. While its popup is open and
 * the panel is pressed, it reports its position every frame.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui;
using com.alvoria.util;
using UnityEngine;

public class CityLevelUpItemView : MonoBehaviour, IItemView<CityLevelUpItem> {
    public IconHolder buildingIcon;
    public ExpanderCollapser expander;
    public UILabel popupName;
    public UILabel popupDescription;

    public Color notAvailableColor;

    public ItemController itemController { get; set; }

    UIDragPanelContents mDragPanelContents;

    static CityLevelUpView cityLevelUpView {
        // Resolved through the application facade on every access; the cast fails if the mediator
        // registered under that name has another type.
        get { return ((LevelUpScreenMediator) ApplicationFacade.getInstance().retrieveMediator("LevelUpScreenMediator")).view.cityLevelUpView; }
    }

    void OnEnable() {
        if (mDragPanelContents == null) {
            // Cached once, on the first enable; it stays null if no ancestor has a
            // UIDragPanelContents, and the forwarding below then does nothing.
            mDragPanelContents = NGUITools.FindInParents<UIDragPanelContents>(gameObject);
        }
    }

    void OnPress(bool isPressed) {
        if (mDragPanelContents != null) {
            // DontRequireReceiver keeps SendMessage from raising an error when nothing handles the
            // message.
            mDragPanelContents.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnDrag(Vector2 delta) {
        if (mDragPanelContents != null) {
            mDragPanelContents.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Update() {
        if (expander.isExpanded()) {
            var gameObjectTransform = gameObject.transform;
            if (null != gameObjectTransform) {                
                var gameObjectPosition = gameObjectTransform.position;

                // Only world x and y are passed on; z is dropped.
                if (mDragPanelContents.draggablePanel.isPressed) {
                    cityLevelUpView.dragWithPopupOpen(gameObjectPosition.x, gameObjectPosition.y);
                }                                
            }            
        }
    }

    public void setup() {
        notAvailableColor = AotGlobals.tintColors.notAvailableColor;
    }

    public void update(CityLevelUpItem description) {
        update(description.buildingIcon, description.buildingName);
    }

    public void update(string descBuildingIcon, string descBuildingName) {
        // The converted building name keys both popup texts, as in CityLevelItemView.
        buildingIcon.setIcon(getResourceIconName(descBuildingIcon));
        var resourceIconName = getResourceIconName(descBuildingName);
        popupName.setLocalizedBuildingName(resourceIconName);
        popupDescription.setLocalizedBuildingToolTip(resourceIconName);
    }

    public static string getResourceIconName(string description) {
        return StringUtil.camelCaseToLowerCase(description);
    }

    public void onClick() {
        // The parent view decides whether this popup opens or closes.
        cityLevelUpView.itemClicked(this);
    }

    public void showPopup() {
        expander.expand();
    }

    public void hidePopup() {
        expander.collapse();
    }

    public void hidePopupNow() {
        expander.collapseNow();
    }

}


public class CityLevelUpItem {
    public string buildingIcon;
    public string buildingName;

    public CityLevelUpItem(string buildingIcon, string buildingName) {
        this.buildingIcon = buildingIcon;
        this.buildingName = buildingName;
    }
}
