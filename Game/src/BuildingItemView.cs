/*
 * Shows one entry of the build menu. update takes a BuildingGVO and fills name, tooltip, icon,
 * costs, upkeep and category from it and from the static building definition, then hands it to the
 * spawn triggers that start placement. A locked building with an unlock achievement can be put in
 * foreshadow, which shows a single population cost and turns the collider off instead of showing
 * build costs. Labels that depend only on the building name are written only when the name differs
 * from the previous update.
 */
using System.Collections.Generic;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.components;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.population;
using com.alvoria.util;
using UnityEngine;

using RalroTix;
using RalroTix.Ui;
using RalroTix.Util;

using AnnoGame = com.alvoria.anno.@global;

public class BuildingItemView : ViewBehaviour, IUiHighlight, IItemView<BuildingGVO>
{
    private const string SPICE_FARM = "b_w_spice_farm";
    private const string INDIGO_PLANTATION = "IndigoPlantation";
    /// <summary>
    /// isSpiceBuilding matches a description name exactly against these two identifiers, and this
    /// class never turns the collider on for a name that matches.
    /// </summary>
    private static readonly string[] SPICE_IDENTIFIERS = new string[] { SPICE_FARM, INDIGO_PLANTATION };

    private const string ROAD_DIRT = "dirt";

    public UILabel nameLabel;
    public UILabel categoryLabel;
    public UILabel upkeepLabel;
    public UILabel detailLabel;

    public IconHolder iconHolder;
    public CostItemHolder costHolder;

    public GameObject costTableBackground;

    public GameObject upkeepIcon;
    public GameObject backgroundDisabled;

    public UIButtonTween buildingItemBackgroundButtonTween;

    public GameObject buildingItemGizmo;
    public UIButtonTween buildingItemGizmoButtonTween;

    public TweenScale buildingItemGizmoPopupScale;
    public TweenPosition buildingItemGizmoPopupPosition;

    public List<BuildingHandleSpawnTriggerHolder> spawnTriggerHolders;

    /// <summary>
    /// Holds the upkeep last written to upkeepLabel, so update can skip rewriting the label when
    /// the same upkeep arrives again; it goes back to 0 when a changed building has no upkeep.
    /// </summary>
    private double mOldUpkeepConsumptionDefinitionVOAmount = 0;

    [System.Serializable]
    public class CostItemHolder : ItemHolder<CostItemView, CostGVO>
    {
    }

    public RalroTix.Ui.UiHighlight highlight;
    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get { return highlight; }
    }

    public ItemController itemController { get; set; }
    public BuildingGVO description { get; private set; }

    public BuildMenuProxy buildMenuProxy
    {
        get { return ApplicationFacade.getInstance().retrieveProxy("BuildMenuProxy") as BuildMenuProxy; }
    }

    /// <summary>
    /// BuildingListView reads this flag and leaves foreshadowed items out of its tab counts and its
    /// highlight list.
    /// </summary>
    public bool itemIsInForeshadow { get; private set; }

    private bool isSpiceBuilding(string descriptionName)
    {
        return SPICE_IDENTIFIERS.contains(descriptionName);
    }

    protected override string prepareViewNotificationName { get { return "PREPARE_BUILDING_ITEM_VIEW"; } }

    public void setup()
    {
    }

    private void Start()
    {
        var table = costHolder.itemTable;
        // After each layout pass of the cost table, onReposition resets the clipping offsets of
        // the cost icons.
        table.onReposition += onReposition;

        // Only the position tween is checked, so the scale tween must be assigned whenever the
        // position tween is.
        if (!ReferenceEquals(buildingItemGizmoPopupPosition, null))
        {
            buildingItemGizmoPopupPosition.Reset();
            buildingItemGizmoPopupScale.Reset();
            buildingItemGizmoPopupScale.transform.localPosition = new Vector3(0f, 0f, 0f);
            buildingItemGizmoPopupScale.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    private void OnDisable()
    {
        // Applies the same reset as Start, so an item that is disabled while its popup is open
        // comes back at the origin and at unit scale.
        if (!ReferenceEquals(buildingItemGizmoPopupPosition, null))
        {
            buildingItemGizmoPopupPosition.Reset();
            buildingItemGizmoPopupScale.Reset();
            buildingItemGizmoPopupScale.transform.localPosition = new Vector3(0f, 0f, 0f);
            buildingItemGizmoPopupScale.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void setupRoadDeletion()
    {
        // The road-deletion item has no server description and uses a local one named after the
        // dirt road; its triggers bring up the road handle to delete.
        description = new BuildingGVO(ROAD_DIRT);
        foreach (var holder in spawnTriggerHolders)
        {
            holder.trigger.setMode = BuildingHandle.SetMode.DELETE_ROAD;
            holder.setup(description, ROAD_DIRT);
        }
    }

    public void update(BuildingGVO aDescription)
    {
        // The first update counts as a change because description is still null. After that only a
        // different name counts, so name, tooltip and category are written once per building,
        // while icon, costs and triggers are refreshed on every call.
        var descriptionChanged = description == null || aDescription.name != description.name;

        if (descriptionChanged)
        {
            nameLabel.setLocalizedBuildingName(aDescription.name);
            detailLabel.setLocalizedBuildingToolTip(aDescription.name);
            disableBackgroundAndColliderForSpiceBuilding(aDescription.name);
        }

        description = aDescription;

        iconHolder.setIcon(StringUtil.camelCaseToLowerCase(description.iconIdentifier), null);

        //definition contains static bits that allow the decision what to do with the current building;
        var definition = GameSettingsVO.getBuildingDefinitionVO(aDescription.name);

        //update costs -- always
        if (description.buildCosts != null && description.buildCosts.length > 0)
        {
            // The flag is cleared before each check, so needsForeshadowing only ever sets it to
            // true.
            itemIsInForeshadow = false;
            // needsForeshadowing returns true only when the unlock achievement has no intermediate
            // definition. update then returns before upkeep, category, triggers and activation, so
            // those keep whatever the previous call left.
            if (needsForeshadowing(description, definition))
            {
                return;
            }
            if (!itemIsInForeshadow)
            {
                costTableBackground.activate();
                setCosts(description.buildCosts.getInternalList());
                checkSpiceCollider(description.name);
            }
            else
            {
                // In foreshadow the single population cost from enableForeShadowing stays in the
                // holder, but the cost table background is hidden.
                costTableBackground.deactivate();
            }
        }
        else
        {
            // With null or empty build costs the foreshadow check is skipped entirely, and
            // checkSpiceCollider is never reached from here.
            costTableBackground.deactivate();
        }
        if (definition != null)
        {
            //update upkeep -- optional
            if (definition.upkeep != 0)
            {
                if (!upkeepIcon.activeSelf)
                {
                    upkeepIcon.activate();
                }
                // Example: upkeep 20 after upkeep 15 rewrites the label with -20 coins, and a
                // further update with 20 leaves the label as it is.
                if (mOldUpkeepConsumptionDefinitionVOAmount != definition.upkeep)
                {
                    mOldUpkeepConsumptionDefinitionVOAmount = definition.upkeep;
                    upkeepLabel.setCoinsText(-(definition.upkeep));
                }
            }
            else if (descriptionChanged)
            {
                mOldUpkeepConsumptionDefinitionVOAmount = 0;
                upkeepLabel.text = string.Empty;
            }
            //update category
            if (descriptionChanged)
            {
                // A typed building shows its localized type. An untyped spice name shows its
                // tooltip text and loses its button tweens. Any other building hides the label.
                if (definition.type.name != BuildingType.None.name)
                {
                    enableIconButtonTweenInteraction(true);
                    categoryLabel.gameObject.SetActive(true);
                    categoryLabel.setLocalizedBuildingType(definition.type.name);
                }
                else if (isSpiceBuilding(description.name))
                {
                    enableIconButtonTweenInteraction(false);
                    categoryLabel.gameObject.SetActive(true);
                    categoryLabel.setLocalizedToolTip(description.name, new flash.Array(string.Empty));
                }
                else
                {
                    enableIconButtonTweenInteraction(true);
                    categoryLabel.gameObject.SetActive(false);
                    categoryLabel.text = string.Empty;
                }
            }
        }
        else if (descriptionChanged)
        {
            enableIconButtonTweenInteraction(true);
            categoryLabel.gameObject.SetActive(false);
            categoryLabel.text = string.Empty;
            upkeepLabel.text = string.Empty;
        }
        foreach (var holder in spawnTriggerHolders)
        {
            // Regular items pass the icon identifier as the second argument, whereas
            // setupRoadDeletion passes the dirt road name.
            holder.setup(description, description.iconIdentifier);
        }

        // The holder object is renamed to the item's index, so its name follows the item's
        // position in the list.
        itemController.holder.name = itemController.itemIndex.toString();
        this.setActive(true);
    }

    private void enableIconButtonTweenInteraction(bool enable)
    {
        buildingItemGizmoButtonTween.enabled = enable;
        buildingItemBackgroundButtonTween.enabled = enable;
    }

    private void onReposition()
    {
        refreshClippingOffset();
    }

    /// <summary>
    /// Sets the vertical base offset of every clipped cost icon mesh to 0; views without a clipped
    /// mesh are skipped.
    /// </summary>
    private void refreshClippingOffset()
    {
        foreach (var item in costHolder.itemViews)
        {
            var mesh = item.iconClippedMesh;
            if (mesh != null)
            {
                mesh.baseOffset.y = 0f;
            }
        }
    }

    /// <summary>
    /// The check applies only when a definition exists, the building is locked and an unlock
    /// achievement is named; in every other case non-spice buildings get their collider back. The
    /// item is foreshadowed when the build-menu state of the achievement's civ level is not -2 and
    /// is at most the highest level, or when the zone has no achievement component data. A null civ
    /// level name changes nothing.
    /// </summary>
    private bool needsForeshadowing(BuildingGVO description, BuildingDefinitionVO definition)
    {
        if (definition != null)
        {
            var buildingHasUnlockAchievement = hasUnlockAchievement(definition);
            if (!description.isUnlocked && buildingHasUnlockAchievement)
            {
                var interdef = GameSettingsVO.getIntermediateDefinition(definition.unlockAchievement);
                if (interdef == null)
                {
                    return true;
                }
                var currentCivLevel = GameSettingsVO.getCivLevelName(interdef.baseCivLevel);
                if (currentCivLevel != null)
                {
                    var state = buildMenuProxy.getStateForPublicLevel(currentCivLevel);
                    var currentCivLevelMenuState = buildMenuProxy.getHighestLevel();
                    if (state != -2 && state <= currentCivLevelMenuState)
                    {
                        itemIsInForeshadow = true;
                    }
                    else if (AnnoGame.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, definition.unlockAchievement) == null)
                    {
                        itemIsInForeshadow = true;
                    }
                    if (itemIsInForeshadow)
                    {
                        enableForeShadowing(interdef);
                    }
                    else
                    {
                        checkSpiceCollider(description.name);
                    }
                }
            }
            else
            {
                checkSpiceCollider(description.name);
            }
        }
        return false;
    }

    private void checkSpiceCollider(string descriptionName)
    {
        if (!isSpiceBuilding(descriptionName)) // temporarily disable collider for spice because lock unlock mechanic missing
        {
            setCollider(true);
        }
    }

    /// <summary>
    /// When the amount is positive, the cost list is replaced by one BUILDINGITEM cost named after
    /// the civ level. When the amount is zero or less, the previous costs stay. The collider is
    /// turned off in both cases.
    /// </summary>
    private void enableForeShadowing(IntermediateDefinitionVO interdef)
    {
        if (interdef.amount > 0)
        {
            var costGVO = new CostGVO()
            {
                name = GameSettingsVO.getCivLevelName(interdef.baseCivLevel),
                amount = interdef.amount,
                type = CostType.BUILDINGITEM.ordinal
            };
            setCosts(new List<CostGVO>() { costGVO }.ofType<object>().toList());

            // first() relies on setItems having produced a view for the single cost just set.
            costHolder.itemViews.first().updatePopulationCosts();
        }
        setCollider(false);
    }

    private void disableBackgroundAndColliderForSpiceBuilding(string descriptionName)
    {
        if (isSpiceBuilding(descriptionName)) // temporarily disable collider for spice because lock unlock mechanic missing
        {
            setCollider(false);
        }
    }

    private void setCollider(bool enable)
    {
        // backgroundDisabled is shown exactly while the gizmo's collider is off, so the two always
        // switch together.
        backgroundDisabled.SetActive(!enable);
        buildingItemGizmo.GetComponent<BoxCollider>().enabled = enable;
    }

    public void setCosts(List<object> costs)
    {
        costHolder.setItems(costs);
    }

    private static bool hasUnlockAchievement(BuildingDefinitionVO definition)
    {
        return !string.IsNullOrEmpty(definition.unlockAchievement);
    }

    public static bool isUnlocked(BuildingGVO building, BuildingDefinitionVO definition)
    {
        // && binds tighter than ||, so a locked building counts as unlocked only when it has a
        // definition with an empty achievement. With a null definition only building.isUnlocked
        // decides.
        return building.isUnlocked || definition != null && !hasUnlockAchievement(definition);
    }
}
