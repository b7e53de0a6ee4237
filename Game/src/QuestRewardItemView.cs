/*
 * A cell for a reward or requirement that accepts several data types. A reward entry gets amount
 * text, an icon name and popup texts chosen by patterns in its name and resource. A component is
 * converted into a reward entry. A building definition maps to an icon through influence-area id
 * ranges. A population consumption entry maps to a good's icon. Press and drag events are passed
 * on to the enclosing drag panel so dragging on a cell still scrolls. While the popup is open and
 * the panel is pressed, Update reports the cell's position to the reward holder.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.component;
using com.alvoria.anno.consumption;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.item;
using AOT.Views;
using RalroTix;
using RalroTix.Logging;
using com.alvoria.util;
using UnityEngine;
using AOT.Views.Util;

public class QuestRewardItemView : MonoBehaviour, IItemView<RewardEntryVO>, IItemView<ComponentVO>, IItemView<PopulationConsumptionDefinitionVO>, IItemView<BuildingDefinitionVO>, IItemView<object>
{
    private class InfluenceAreaDefinition
    {
        /// <summary>
        /// Inclusive upper bound of an id range; the lower bound is the previous entry's bound plus
        /// one.
        /// </summary>
        public int highestIdRange;
        public string iconName;
    }

    public IconHolder icon;
    public UILabel amount;
    public ExpanderCollapser expander;
    public UILabel popupName, popupDescription;

    private UIDragPanelContents mDragPanelContents;
    private IRewardHolder mRewardHolder;

    /// <summary>
    /// Checked in order. Ids up to 4 have no icon, 5–7 give Faith, 8–11 Security and 12–13
    /// Entertainment. Anything above 13 also gives no icon. Example: id 9 fails 4 and 7 and stops
    /// at 11, so the icon is Security.
    /// </summary>
    private static InfluenceAreaDefinition[] INFLUENCE_AREAS = new InfluenceAreaDefinition[]
        {
            new InfluenceAreaDefinition { highestIdRange = 4},
            new InfluenceAreaDefinition { highestIdRange = 7, iconName = "Faith"},
            new InfluenceAreaDefinition { highestIdRange = 11, iconName = "Security"},
            new InfluenceAreaDefinition { highestIdRange = 13, iconName = "Entertainment"}
        };

    public AOT.Views.Util.ItemController itemController { get; set; }
    
    public void setup()
    {
    }

    /// <summary>
    /// Cached on first enable; itemController must already be set by then.
    /// </summary>
    void OnEnable()
    {
        if (mDragPanelContents == null)
        {
            mDragPanelContents = NGUITools.FindInParents<UIDragPanelContents>(gameObject);
        }

        if (mRewardHolder == null)
        {
            mRewardHolder = itemController.getParent<IRewardHolder>();
        }
    }

    void OnPress(bool isPressed)
    {
        if (mDragPanelContents != null)
        {
            // DontRequireReceiver keeps this from reporting an error when nothing handles the
            // message.
            mDragPanelContents.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (mDragPanelContents != null)
        {
            mDragPanelContents.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Update()
    {
        if (null != expander && expander.isExpanded())
        {
            Transform transformComponent = gameObject.transform;
            if (null != transformComponent)
            {
                Vector3 position = transformComponent.position;

                // Position is reported only while the popup is open and the user is pressing the
                // scroll panel.
                if (null != mRewardHolder &&
                    null != mDragPanelContents &&
                    null != mDragPanelContents.draggablePanel &&
                    mDragPanelContents.draggablePanel.isPressed)
                {
                    mRewardHolder.dragWithPopupOpen(position.x, position.y);
                }
            }
        }
    }

    /// <summary>
    /// Precedence: a name ending in ":cake" (any case), then a non-empty resource, then the name
    /// after its first colon. With no colon, IndexOf gives -1, so Substring(0) keeps the whole
    /// name.
    /// </summary>
    public static string getResourceIconName(RewardEntryVO description)
    {
        string iconName;

        if (description.name.ToLower().EndsWith(":cake"))
        {
            iconName = "cake";
        }
        else if (description.resource != null && description.resource != string.Empty)
        {
           iconName = StringUtil.camelCaseToLowerCase(description.resource);
        }
        else
        {
            // e.g. extractto:material.iron -> iron
            var name = description.name;
            name = name.Substring(name.IndexOf(":") + 1);
            iconName = StringUtil.camelCaseToLowerCase(name);
        }

        return iconName;
    }

    public void update(RewardEntryVO description)
    {
        // A null entry or an amount of zero or less hides the cell.
        if (description != null
            && description.amount > 0)
        {
            if (this.amount != null)
            {
                if (description.resource == defines.ISLAND_SLOT_NAME)
                {
                    // Island slots use a localized label that takes the amount as its parameter.
                    amount.setLocalizedLabelText("islandslotid", new flash.Array(flash.Number.toString(description.amount)));
                }
                else
                {
                    amount.setCostText(description.amount, description.type);
                }
            }

            string iconName = getResourceIconName(description);
            icon.setIcon(iconName, null);
            if (popupName != null && popupDescription != null)
            {
                // The branches are tried in order and the first match wins. The case-insensitive
                // productionbuff prefix is tested before the general colon branch.
                if (description.resource == defines.ISLAND_SLOT_NAME)
                {
                    setLocalizedItemTextForPopup(description.name);
                }
                else if (description.name.StartsWith("productionbuff", StringComparison.OrdinalIgnoreCase))
                {
                    // The localization key is the part before the first colon.
                    string locaKey = description.name.Split(':')[0];
                    setLocalizedItemTextForPopup(locaKey);
                }
                else if (description.resource == defines.LOOTTABLE_ITEM_NAME)
                {
                    setLocalizedItemTextForPopup(description.resource);
                }
                else if (description.name == "BuildBuilding")
                {
                    // e.g. "extractfrom:material.wood","building=LumberCamp"
                    // e.g. "sawmill"

                    string buildingName = description.resource;
                    if (description.resource.StartsWith("building="))
                    {
                        // Substring(9) drops the nine characters of "building=", so
                        // "building=LumberCamp" becomes "LumberCamp".
                        buildingName = buildingName.Substring(9);
                    }

                    popupName.setLocalizedBuildingName(buildingName);
                    popupDescription.setLocalizedBuildingToolTip(buildingName);
                }
                else if (description.name.Contains("olonize"))
                {
                    // e.g. "colonize", "Winterisland"
                    popupName.setLocalizedItemText(description.resource);
                    popupDescription.setLocalizedItemDescriptionText(description.resource);
                }
                else if (description.name.Contains(":"))
                {
                    // 'extractto:material.wood' -> e.g. materialWood (Wood)
                    // 'extractto:good.animalFeed' -> e.g. goodAnimalFeed (Animal Feed)
                    // 'productionbuff:fertility:34' -> e.g. goodWood
                    string locaKey = description.name.Split(':')[0];
                    setLocalizedItemTextForPopup(locaKey);
                }
                else if (description.resource != null)
                {
                    popupName.setLocalizedResourceText(description.resource);
                    popupDescription.setLocalizedResourceDescriptionText(description.resource);
                }
                else
                {
                    // When nothing matches, the entry is logged and placeholder popup texts are
                    // shown.
                    Log.xerror("GUI", "QuestRewardItemView.update({0}): NO LOCA FOUND", description);
                    this.popupName.text = "TITLE MISSING";
                    this.popupDescription.text = "TEXT MISSING";
                }
            }

            IItemViewExtensions.activate<RewardEntryVO>(this);
        }
        else
        {
            IItemViewExtensions.deactivate<RewardEntryVO>(this);
        }
    }

    private void setLocalizedItemTextForPopup(string locaKey)
    {
        popupName.setLocalizedItemText(locaKey);
        popupDescription.setLocalizedItemDescriptionText(locaKey);
    }

    public void update(ComponentVO description)
    {
        // Converted through object; a component that is not a RunningItemDescriptionVO throws
        // InvalidCastException.
        this.update(QuestSystemProxy.createRewardDescription((RunningItemDescriptionVO)(object)description));
    }

    public void update(BuildingDefinitionVO description)
    {
        // This sets only the icon from the building's identifier; texts and activation stay as
        // they were.
        var buildingDefinition = (BuildingGVO)@global.buildingsByName[description.name];
        update(buildingDefinition.iconIdentifier);
    }

    public void update(PopulationConsumptionDefinitionVO description)
    {
        // This sets only the icon and the popup texts; activation is not changed.
        var goodName = GameSettingsVO.getGoodDefinitionUsingId(description.goodId).name;
        icon.setIcon(StringUtil.camelCaseToLowerCase(goodName), null);
        if (popupName != null && popupDescription != null)
        {
            popupName.setLocalizedResourceText(goodName);
            popupDescription.setLocalizedResourceDescriptionText(goodName);
        }
    }

    public void update(object description)
    {
        // Dispatches on runtime type; any other type is ignored.
        var populationConsumption = description as PopulationConsumptionDefinitionVO;
        if (populationConsumption != null)
        {
            update(populationConsumption);
            return;
        }

        var buildingDefinition = description as BuildingDefinitionVO;
        if (buildingDefinition != null)
        {
            string iconName = iconNameFromInfluenceAreaDefinitionId(buildingDefinition.influenceAreaDefinitionId);

            if (!String.IsNullOrEmpty(iconName))
            {
                update(iconNameFromInfluenceAreaDefinitionId(buildingDefinition.influenceAreaDefinitionId));

                // The cell is shown only when the id falls in a range that has an icon.
                IItemViewExtensions.activate<BuildingDefinitionVO>(this);
            }
            else
            {
                IItemViewExtensions.deactivate<BuildingDefinitionVO>(this);
            }

            if (popupName != null && popupDescription != null)
            {
                popupName.setLocalizedBuildingName(buildingDefinition.name);
                popupDescription.setLocalizedBuildingToolTip(buildingDefinition.name);
            }

            return;
        }
    }

    public void update(string iconName)
    {
        // Null or empty names leave the current icon in place.
        if (!String.IsNullOrEmpty(iconName))
        {
            icon.setIcon(StringUtil.camelCaseToLowerCase(iconName), null);
        }
    }

    private static string iconNameFromInfluenceAreaDefinitionId(int influenceAreaDefinitionId)
    {
        string iconName = null;

        foreach (var influenceArea in INFLUENCE_AREAS)
        {
            // The first range whose upper bound is at least the id wins, so INFLUENCE_AREAS must
            // stay in ascending order.
            if (influenceAreaDefinitionId <= influenceArea.highestIdRange)
            {
                iconName = influenceArea.iconName;

                break;
            }
        }

        return iconName;
    }
    
    public void onClick()
    {
        // Uses the holder cached in OnEnable.
        mRewardHolder.itemClicked(this);
    }
    
    public void showPopup()
    {
        expander.expand();
    }
    
    public void hidePopup()
    {
        expander.collapse();
    }
    
    public void hidePopupNow()
    {
        expander.collapseNow();
    }
}
