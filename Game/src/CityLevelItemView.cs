/*
 * Shows one building unlocked by the next city level as an icon with a popup of its localized name
 * and tooltip. Clicks are reported to the parent CityLevelView, which decides whether this popup
 * opens or closes.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.util;


public class CityLevelItemView : UnityEngine.MonoBehaviour, IItemView<CityLevelItem> {
    public IconHolder buildingIcon;
    public ExpanderCollapser expander;
    public UILabel popupName;
    public UILabel popupDescription;

    public UnityEngine.Color notAvailableColor;

    public ItemController itemController { get; set; }

    CityLevelView parent {
        get { return itemController.getParent<CityLevelView>(); }
    }

    public void setup() {
        // Overwrites any color set on the component with the global not-available tint.
        notAvailableColor = AotGlobals.tintColors.notAvailableColor;
    }

    public void update(CityLevelItem description) {
        update(description.buildingIcon, description.buildingName);
    }

    public void update(string descBuildingIcon, string descBuildingName) {
        // Icon and text keys both come from the camelCase descriptions passed through
        // StringUtil.camelCaseToLowerCase.
        buildingIcon.setIcon(getResourceIconName(descBuildingIcon));

        var resourceIconName = getResourceIconName(descBuildingName);
        // The converted building name keys both the popup name and its tooltip.
        popupName.setLocalizedBuildingName(resourceIconName);
        popupDescription.setLocalizedBuildingToolTip(resourceIconName);
    }

    public static string getResourceIconName(string description) {
        return StringUtil.camelCaseToLowerCase(description);
    }

    public void onClick() {
        // CityLevelView.itemClicked toggles this popup and collapses every other one.
        parent.itemClicked(this);
    }

    public void showPopup() {
        expander.expand();
    }

    public void hidePopup() {
        expander.collapse();
    }
}


/// <summary>
/// Plain pair of icon identifier and building name, filled by CityLevelView.initializeItems.
/// </summary>
public class CityLevelItem {
    public string buildingIcon;
    public string buildingName;

    public CityLevelItem(string buildingIcon, string buildingName) {
        this.buildingIcon = buildingIcon;
        this.buildingName = buildingName;
    }
}
