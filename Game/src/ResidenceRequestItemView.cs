/*
 * Shows one residence request row: an icon, a progress fill bar and a click action. setup must run
 * before update, because it takes the fill colors from the parent NeedItemView. update picks the
 * icon by stat type, sets the fill and records a building name or attraction area for clicks.
 * onClick selects all buildings of that type, or all buildings in that area. When there are none,
 * it posts a not-found notification. Derived icon names are cached in a static dictionary shared
 * by all rows.
 */
using System.Collections.Generic;
using static com.alvoria.anno.@global;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo;
using com.alvoria.anno.influencearea;
using com.alvoria.util;
using flash;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using RalroTix;
using RalroTix.Util;
using UnityEngine;

public class ResidenceRequestItemView : MonoBehaviour, IItemView<StatGVO>
{
    private const string POPUP_BUILDING_NOT_FOUND_TITLE_LOCA = "PopupBuildingNotFoundTitle";
    private const string POPUP_BUILDING_NOT_FOUND_MESSAGE_LOCA = "PopupBuildingNotFound";

    public UISpriteBase fillVisualizer;
    public IconHolder icon;

    private FillVisualizerColorRange[] mFillVisualizerColors;
    private string mBuildingName;
    private string mAttractionArea;

    /// <summary>
    /// Maps a building name to its derived icon name, so the string work in makeBuildingIconName
    /// runs once per name.
    /// </summary>
    private static readonly Dictionary<string, string> BUILDING_TO_ICON_NAMES = new Dictionary<string, string>(Comparers.STRING);

    public ItemController itemController { get; set; }

    private static BuildingController buildingController
    {
        get { return ui.mBuildingController; }
    }

    public void setup()
    {
        // Needs itemController to be set and the parent to be a NeedItemView.
        mFillVisualizerColors = itemController.getParent<NeedItemView>().getFillVisualizerColors();
    }

    public void update(StatGVO request)
    {
        updateIcon(request);
        updateFillAmount(request);
        updateClickCallback(request);
    }

    private void updateIcon(StatGVO request)
    {
        // Types not listed here leave the previous icon in place.
        switch(request.type)
        {
            case StatGVO.STAT_TYPE_GOOD:
                icon.setIcon(request.name.camelCaseToLowerCase());
                break;
            case StatGVO.STAT_TYPE_BUILDING:
                icon.setIcon(getBuildingIconName(request.name));
                break;
            case StatGVO.STAT_TYPE_BEAUTIFICATION:
                icon.setIcon(getBuildingIconName(request.beautificationGVO.buildingName));
                break;
            case StatGVO.STAT_TYPE_ATTRACTION:
                icon.setIcon(getAttractionIconName(request.name));
                break;
        }
    }

    private void updateFillAmount(StatGVO request)
    {
        fillVisualizer.setFillAmount(request.progress.getFillAmount(), mFillVisualizerColors);
    }
    
    private void updateClickCallback(StatGVO request)
    {
        // Cleared first, so a good-type request leaves both empty and a click does nothing, rather
        // than reusing an old target.
        mBuildingName = string.Empty;
        mAttractionArea = string.Empty;
        switch(request.type)
        {
            case StatGVO.STAT_TYPE_BUILDING:
                mBuildingName = request.name;
                break;
            case StatGVO.STAT_TYPE_BEAUTIFICATION:
                mBuildingName = request.beautificationGVO.buildingName;
                break;
            case StatGVO.STAT_TYPE_ATTRACTION:
                mAttractionArea = request.name;
                break;
        }
    }

    public void onClick()
    {
        if(mBuildingName.hasChars())
        {
            multiSelectBuilding(mBuildingName);
        }
        else if(mAttractionArea.hasChars())
        {
            AreaDefinitionVO areaDefinition = GameSettingsVO.getAreaDefinitionByName(mAttractionArea);
            if(areaDefinition != null)
            {
                bool hasSelectedBuildings = buildingController.multiSelectBuildingsByArea(areaDefinition);
                if(!hasSelectedBuildings)
                {
                    buildingTypeNotFound(areaDefinition.name);
                }
            }
        }
    }

    private static string getBuildingIconName(string name)
    {
        string icon;
        if(BUILDING_TO_ICON_NAMES.TryGetValue(name, out icon))
        {
            return icon;
        }
        icon = makeBuildingIconName(name);
        BUILDING_TO_ICON_NAMES[name] = icon;
        return icon;
    }

    private static string getAttractionIconName(string name)
    {
        // For example, "AttractionAreaPark" becomes "Park", is lower-cased to "park", then goes
        // through the building icon lookup.
        if(name.StartsWith("AttractionArea"))
        {
            name = name.Substring("AttractionArea".Length);
        }
        name = String.toLocaleLowerCase(name);
        return getBuildingIconName(name);
    }

    /// <summary>
    /// Strips leading one-character prefixes followed by an underscore, then deletes everything
    /// from the first underscore up to the first digit. For example, "b_Farm_tl_2" becomes
    /// "Farm_tl_2" and then "Farm2", and "Farm_tl" becomes "Farm".
    /// </summary>
    private static string makeBuildingIconName(string/*non-null*/ name)
    {
        // in some cases we get level indications at the beginning of the name as well
        while(name[1] == '_')
        {
            name = name.Remove(0, 2);
        }

        int indexFirstUnderscore = name.IndexOf('_');
        if(indexFirstUnderscore >= 0)
        {
            for(; indexFirstUnderscore < name.Length && !char.IsDigit(name[indexFirstUnderscore]); name = name.Remove(indexFirstUnderscore, 1)) //also remove tl_ string at the end
            {}
        }
        return name;

    }

    private static void multiSelectBuilding(/*nullable*/ string buildingName)
    {
        if(buildingName.isNullOrEmpty())
        {
            return;
        }

        // Only the first building found is passed on; the controller selects by its type.
        flash.Vector<Building> buildingsOfType = ui.mIsoDataMap.getBuildingsForName(buildingName);

        List<Building> buildingsList = buildingsOfType.getInternalList();
        if(buildingsList == null || buildingsList.Count <= 0)
        {
            buildingTypeNotFound(buildingName);
            return;
        }

        Building building = buildingsList[0];
        buildingController.multiSelectBuildingType(building);
    }

    private static void buildingTypeNotFound(string buildingName)
    {
        // The localized building type name fills both the popup title and the message.
        string buildingTypeName = LocaManager.instance.getText("BUN", buildingName);
        LocaManager locaManager = LocaManager.getInstance();

        PurchasePopupView.GenericMessage msg = new PurchasePopupView.GenericMessage()
        {
            title = LocaManager.getInstance().getText("LAB", POPUP_BUILDING_NOT_FOUND_TITLE_LOCA, new Array(buildingTypeName)),
            text = locaManager.getText("LAB", POPUP_BUILDING_NOT_FOUND_MESSAGE_LOCA, new Array(buildingTypeName)),
            icon = getBuildingIconName(buildingName),
        };

        // Shown as a generic message with the building's icon, through the notification system
        // rather than directly.
        ApplicationFacade.sendNotification(NotificationData.SHOW_NOTIFICATION_MESSAGE, msg);
    }
}
