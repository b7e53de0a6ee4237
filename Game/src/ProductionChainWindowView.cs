/*
 * Shows a production chain window for a selected building. It picks a prebuilt chain view that
 * matches the chain description, fills the name, category, upkeep and cost panels, draws
 * cumulative ratio bars from each node's production efficiency, and highlights the selected
 * building while binding its spawn trigger to the OK button. Chain views are registered in a
 * static dictionary during Awake and cleared in OnDestroy, so lookups work only while an instance
 * is alive. onProductionBuildingSelected builds the whole window and must run before
 * onProductionChainItemSelected, which reuses the current chain to move the selection within it.
 */
using System.Collections.Generic;
using AOT.Views.Util;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.components;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.util;
using RalroTix;
using RalroTix.Ui;
using UnityEngine;

public class ProductionChainWindowView : UiViewBehaviour, IUiHighlight
{
    /// <summary>
    /// Fixed capacity for the per-node arrays: mUnitValue, ratioColors and ratioFill each hold this
    /// many slots, one per chain node index.
    /// </summary>
    private const    int                                                MAX_PRODUCTION_CHAIN_ITEMS = 7;
    private readonly RalroTix.Ui.UiHighlight                                        mHighlight         = new RalroTix.Ui.UiHighlight();
    /// <summary>
    /// Per-node bar values, rebuilt by setRatioBars; index i matches node i of the current chain,
    /// and unused slots stay 0.
    /// </summary>
    private readonly float[]                                            mUnitValue         = new float[MAX_PRODUCTION_CHAIN_ITEMS];
    /// <summary>
    /// Chain view currently shown; null until the first onProductionBuildingSelected, and read by
    /// the highlight, ratio and selection code.
    /// </summary>
    private          ProductionChainView                                mCurrentChain;
    /// <summary>
    /// Running sum in fillBars that makes each bar's fill cumulative.
    /// </summary>
    private          float                                              mFillValue;
    private          float                                              mTotalValue;
    /// <summary>
    /// Height threshold in the same units as tableBounds; a table at least this tall shifts the
    /// window down by the excess.
    /// </summary>
    public           int                                                bigWindowMinHeight = 540; // = window size small + buffer
    public           UILabel                                            categoryLabel;
    public           BuildingHandleSpawnTrigger                         okButton;
    public           UILabel                                            detailLabel;
    public           CostItemHolder                                     costHolder;
    public           GameObject                                         costTableBackground;
    public           IconHolder                                         displayIconHolder;
    public           UILabel                                            nameLabel;
    public           ProductionChainView[]                              productionChains;
    public           Color[]                                            ratioColors = new Color[MAX_PRODUCTION_CHAIN_ITEMS];
    public           GameObject                                         ratioDisplay;
    public           UISpriteBase[]                                     ratioFill   = new UISpriteBase[MAX_PRODUCTION_CHAIN_ITEMS];
    public           ExpanderCollapser                                  minimizer;
    public           TableBounds                                        tableBounds;
    public           UILabel                                            upkeepLabel;
    public           GameObject                                         upkeepHolder;
    /// <summary>
    /// Shared by all instances: maps a chain description, compared with
    /// ProductionChainDescription.COMPARER, to the view that draws it.
    /// </summary>
    private static readonly Dictionary<ProductionChainDescription, ProductionChainView> PRODUCTION_CHAIN_VIEWS = new Dictionary<ProductionChainDescription, ProductionChainView>(ProductionChainDescription.COMPARER);

    public RalroTix.Ui.UiHighlight uiHighlight
    {
        // Rebuilt on every read: clears the shared highlight, then adds the first highlight object
        // of each item view in every node of the current chain; with no chain shown it returns
        // empty.
        get
        {
            mHighlight.clear();
            if (mCurrentChain != null)
                foreach (var node in mCurrentChain.nodes)
                foreach (var itemView in node.itemViews)
                    mHighlight.add(itemView.uiHighlight.objects[0]);

            return mHighlight;
        }
    }

    public ExpanderCollapserInternal expander
    {
        get { return minimizer.expanderCollapser; }
    }

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }
    
	/// <summary>
	/// Static check callers can run before selecting a building, because initializeProductionChain
	/// indexes the dictionary directly and throws KeyNotFoundException for an unregistered
	/// description.
	/// </summary>
	public static bool canVisualizeProductionChain(ProductionChainDescription description)
    {
        return PRODUCTION_CHAIN_VIEWS.ContainsKey(description);
    }

    public override void Awake()
    {
        base.Awake();

        // Only the first view per description is kept; a later view with an equal description is
        // ignored rather than replacing it, so Add never meets a duplicate key.
        foreach (var productionChainView in productionChains)
        {
            var chainDescription = ProductionChainDescription.create(productionChainView.rawTreeDescription);
            if (!PRODUCTION_CHAIN_VIEWS.ContainsKey(chainDescription))
                PRODUCTION_CHAIN_VIEWS.Add(chainDescription, productionChainView);
        }
    }

    public override void OnDestroy()
    {
        // Clears the static map for every instance, so canVisualizeProductionChain returns false
        // from here on until another Awake registers views.
        PRODUCTION_CHAIN_VIEWS.Clear();
        base.OnDestroy();
    }

    public void Update()
    {
        // Repositions only while the expand animation runs, tracking the table height as it grows.
        if (expander.mode == ExpanderCollapser.Mode.EXPANDING)
            setWindowPosition();
    }

    private void setWindowPosition()
    {
        var bigWindow = tableBounds.bounds.size.y >= bigWindowMinHeight;
        var localPosition = transform.localPosition;
        // Example: with the default 540 and a table 700 high, y becomes -160; any table shorter
        // than 540 puts the window at y 0.
        localPosition.y   = bigWindow ? bigWindowMinHeight - tableBounds.bounds.size.y : 0;
        transform.localPosition = localPosition;
    }

    public void onProductionBuildingSelected(ProductionChainAndBuildingDescription payload)
    {
        var productionChain       = payload.chain;
        var selectedBuilding      = payload.description;

        // Order matters: initializeProductionChain sets mCurrentChain, which the ratio display and
        // highlight steps read, and initializeDescriptionTexts turns the upkeep holder on before
        // disableUpkeepForResidence may turn it off.
        initializeDescriptionTexts(productionChain.selectedBuilding);
        initializeProductionChain(productionChain);

        // A foreshadowed building counts as locked even when the unlock check passes; the result
        // only decides whether the OK button is shown.
        var isUnlocked = !isBuildingInForeshadow(selectedBuilding) && isBuildingUnlocked(selectedBuilding);

        initializeCosts(productionChain.selectedBuilding, selectedBuilding);
        disableUpkeepForResidence(selectedBuilding);

        initializeRatioDisplay(productionChain.selectedBuilding);
        highlightSelectedBuilding(mCurrentChain, productionChain.selectedBuilding, okButton);
        okButton.gameObject.SetActive(isUnlocked);
        show();
    }

    private bool isBuildingUnlocked(BuildingGVO building)
    {
	    return BuildingItemView.isUnlocked( building, GameSettingsVO.getBuildingDefinitionVO(building.name));
    }

    /// <summary>
    /// True only for a locked building that has an unlock achievement, and then only when one of
    /// these holds: no intermediate definition exists; the named civ level has a state other than
    /// -2 that is not above the highest level; or no achievement component of that name is found. A
    /// missing civ level name gives false.
    /// </summary>
    private bool isBuildingInForeshadow(BuildingGVO building)
    {
	    var definition = GameSettingsVO.getBuildingDefinitionVO(building.name);
        var hasAchievement = hasUnlockAchievement(definition);
		if (!building.isUnlocked && hasAchievement)
			{
				var intermediateDefinition = GameSettingsVO.getIntermediateDefinition(definition.unlockAchievement);
				if (intermediateDefinition == null)
					return true;
				var civLevelName = GameSettingsVO.getCivLevelName(intermediateDefinition.baseCivLevel);
				if (civLevelName != null)
				{
					var civLevelState = buildMenuProxy.getStateForPublicLevel(civLevelName);
					var highestLevel = buildMenuProxy.getHighestLevel();
					if ((civLevelState != -2) && (civLevelState <= highestLevel))
						return true;
					if (com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, definition.unlockAchievement) == null)
						return true; // no achievement found for this building -> show the foreshadow for building
				}
			}

		return false;
    }

    private bool hasUnlockAchievement(BuildingDefinitionVO definition)
    {
	    return !string.IsNullOrEmpty(definition.unlockAchievement);
    }

    /// <summary>
    /// True when the building is flagged unlocked, or when a definition exists and names no unlock
    /// achievement; a null definition alone never counts as unlocked.
    /// </summary>
    public bool isUnlocked(BuildingGVO building, BuildingDefinitionVO definition)
    {
	    return building.isUnlocked || (definition != null && !hasUnlockAchievement(definition));
    }

    public BuildMenuProxy buildMenuProxy
    {
	    // Looked up by name from the facade on each access; the as cast yields null if the
	    // registered proxy has another type.
	    get { return ApplicationFacade.getInstance().retrieveProxy("BuildMenuProxy") as BuildMenuProxy; }
    }

    private void initializeProductionChain(ProductionChainDescription productionChain)
    {
        // Hides the previous chain so only one chain view is visible at a time.
        if (mCurrentChain != null)
            mCurrentChain.hide();

        mCurrentChain = PRODUCTION_CHAIN_VIEWS[productionChain];
        mCurrentChain.setItems(productionChain.rootBuilding, productionChain.buildingsInChain);
        mCurrentChain.show();
    }

    private void initializeDescriptionTexts(BuildingGVO selectedBuilding)
    {
        // The converted name serves both as the localization key and as the key for the definition
        // lookup.
        var selectedBuildingName = StringUtil.camelCaseToLowerCase(selectedBuilding.name);

        nameLabel.setLocalizedBuildingName(selectedBuildingName);
        detailLabel.setLocalizedBuildingToolTip(selectedBuildingName);

        // Cleared first so that a building whose definition type is None shows no stale category
        // from the previous selection.
        categoryLabel.text = string.Empty;
        
        var definition = GameSettingsVO.getBuildingDefinitionVO(selectedBuildingName);
        if (definition.type.name != BuildingType.None.name)
            categoryLabel.setLocalizedBuildingType(definition.type.name);

        upkeepHolder.SetActive(true);
        // Upkeep is negated for display as a coin amount, so an upkeep of 15 shows as -15.
        upkeepLabel.setCoinsText(-selectedBuilding.upkeepCosts);
    }
    
    /// <summary>
    /// Used for buildings without build costs: takes the raw building name, shows no category and
    /// hides the upkeep holder.
    /// </summary>
    private void initializeIndigoAndSpiceDescriptionTexts(BuildingGVO selectedBuilding)
    {
    	var name = selectedBuilding.name;
    
    	nameLabel.setLocalizedBuildingName(name);
    	detailLabel.setLocalizedBuildingToolTip(name);
    	
    	categoryLabel.text = string.Empty;
    	
    	upkeepHolder.SetActive(false);
    	upkeepLabel.text = string.Empty;
    }

    private void initializeCosts(BuildingGVO description, BuildingGVO building)
    {
        // building is null when called from onProductionChainItemSelected; the foreshadow check is
        // then skipped and cost presence alone decides.
        var buildingIsInForeshadow = building != null && isBuildingInForeshadow(building);
        bool visible = buildingHasProductionCosts(description) && !buildingIsInForeshadow;
        // Costs are rewritten only when visible; otherwise the previous items stay in the holder,
        // hidden.
        if (visible)
            setCosts(description.buildCosts.getInternalList());
        
        costTableBackground.SetActive(visible);
        costHolder.itemTable.gameObject.SetActive(visible);
    }

    /// <summary>
    /// For locked chain items: shows the build costs first. When the unlock achievement has an
    /// intermediate definition, it replaces them with a single entry naming the required civ level
    /// and amount. Without such a definition it returns early, leaving the build costs shown and
    /// the cost table visibility unchanged.
    /// </summary>
    private void initializeUnlockCosts(BuildingGVO description)
    {
        setCosts(description.buildCosts.getInternalList());

        var buildingDefinitionVO           = GameSettingsVO.getBuildingDefinitionVO(description.name);
        var intermediateRequirementDefinitionVO = GameSettingsVO.getIntermediateDefinition(buildingDefinitionVO.unlockAchievement);
        if (intermediateRequirementDefinitionVO == null)
            return;

        var level = new CostGVO
                    {
                        name = GameSettingsVO.getCivLevelName(intermediateRequirementDefinitionVO.baseCivLevel),
                        amount = intermediateRequirementDefinitionVO.amount,
                        type = CostType.BUILDINGITEM.ordinal
                    };

        // Wrapped as a list of object because setCosts and the item holder take untyped items.
        var    costs = new List<CostGVO>{level}.ofType<object>().toList();
        setCosts(costs);

        // Relies on the single entry just set, so first() is the view for that civ level cost.
        costHolder.itemViews.first().updatePopulationCosts();

        costTableBackground.SetActive(false);
        costHolder.itemTable.gameObject.SetActive(true);
    }

    public void setCosts(List<object> costs)
    {
        costHolder.setItems(costs);
        // After the holder rebuilds its items, each item's ClippedMeshBase gets the item's own
        // transform as its root.
        foreach (var itemView in costHolder.itemViews)
        {
            var uiClippedMeshBase = itemView.GetComponent<ClippedMeshBase>();
            uiClippedMeshBase.rootTransform = itemView.transform;
        }
    }

    private void initializeRatioDisplay(BuildingGVO selectedBuilding)
    {
        if (selectedBuilding == null)
            return;

        setRatioDisplay();
        // Bars show only when the summed efficiency is above 1; a chain whose values sum to
        // exactly 1, such as a single node at 1, hides the display and the first item's production
        // time.
        setVisibility(mTotalValue > 1);
    }

    private void setRatioDisplay()
    {
        setDisplayIcon();
        setRatioColors();
        setRatioBars();
    }

    private void setVisibility(bool visibility)
    {
        ratioDisplay.SetActive(visibility);
        // Only the first item of the first node has its production time toggled.
        mCurrentChain.nodes[0].itemViews[0].productionTime.SetActive(visibility);
    }

    private void setDisplayIcon()
    {
        var mainChain = mCurrentChain.nodes[0];
        var node      = mainChain.itemViews[0];
        var building  = node.description;

        displayIconHolder.setIcon(StringUtil.camelCaseToLowerCase(building.iconIdentifier));
    }

    private void setRatioColors()
    {
        var nodes = mCurrentChain.nodes;
        for (var i = 0; i < nodes.Length; i++)
            setColors(nodes, i);
    }

    /// <summary>
    /// Every item of node i and fill bar i take color i, so node and bar indices must line up and
    /// stay below MAX_PRODUCTION_CHAIN_ITEMS.
    /// </summary>
    private void setColors(ProductionChainView.ProductionChainItemHolder[] productionChainItemHolder, int i)
    {
        var holder = productionChainItemHolder[i];
        foreach (var itemView in holder.itemViews)
        {
            var color = ratioColors[i];
            itemView.productionTimeBackground.color = color;
            ratioFill[i].color                      = color;
        }
    }

    private void setRatioBars()
    {
        // Order matters: values must be zeroed and totalled before fillBars divides by the total,
        // and fillBars relies on mFillValue starting at 0.
        resetValues();
        calculateUnitValues();
        calculateTotalValue();
        fillBars();
    }

    private void resetValues()
    {
        for (var i = 0; i < mUnitValue.Length; i++)
            mUnitValue[i] = 0;

        mTotalValue = 0;
        mFillValue  = 0;
    }

    private void calculateUnitValues()
    {
        var nodes = mCurrentChain.nodes;
        for (var i = 0; i < nodes.Length; i++)
            getUnitValue(nodes, i);
    }

    private void calculateTotalValue()
    {
        // Sums all seven slots; unused ones are 0 and add nothing.
        foreach (float unitValue in mUnitValue)
            mTotalValue += unitValue;
    }

    private void fillBars()
    {
        for (int i = 0; i < ratioFill.Length; i++)
        {
            var fill = ratioFill[i];
            // Fill is cumulative: unit values 2, 1 and 1 give a total of 4 and fills of 0.5, 0.75
            // and 1.0, and any later empty slots stay at 1.0.
            mFillValue      += mUnitValue[i] / mTotalValue;
            fill.fillAmount =  mFillValue;
        }
    }

    /// <summary>
    /// Stores the largest productionChainEfficiency among the node's items; the value starts at 0,
    /// so an empty node or only non-positive values leave 0.
    /// </summary>
    private void getUnitValue(ProductionChainView.ProductionChainItemHolder[] productionChainItemHolder, int i)
    {
        var holder = productionChainItemHolder[i];
        var value  = 0f;

        foreach (var itemView in holder.itemViews)
        {
            if (value < itemView.description.productionChainEfficiency)
                value = itemView.description.productionChainEfficiency;
        }

        mUnitValue[i] = value;
    }

    /// <summary>
    /// Moves the selection within the chain already shown; mCurrentChain must first be set by
    /// onProductionBuildingSelected.
    /// </summary>
    public void onProductionChainItemSelected(BuildingGVO description, BuildingHandleSpawnTriggerHolder holder)
    {
        var isUnlocked = isBuildingUnlocked(description);

        if (buildingHasProductionCosts(description))
        {
            initializeDescriptionTexts(description);
            highlightSelectedBuilding(mCurrentChain, description, okButton);
            // Unlocked items show their build costs; locked items show what unlocking them
            // requires.
            if (isUnlocked)
                initializeCosts(description, null);
            else
                initializeUnlockCosts(description);
        }
        else
        {
            // Items without build costs use the reduced texts, and initializeCosts then hides the
            // cost table because buildingHasProductionCosts is false.
            initializeIndigoAndSpiceDescriptionTexts(description);
            highlightSelectedBuilding(mCurrentChain, description, okButton);
            initializeCosts(description, null);
        }

        // Runs last, so it decides upkeep holder visibility in both branches, including the one
        // that just hid it.
        disableUpkeepForResidence(description);
        okButton.gameObject.SetActive(isUnlocked);
    }

    private void disableUpkeepForResidence(BuildingGVO description)
    {
        // Hides upkeep only for the building with exactly this name and shows it for every other.
        upkeepHolder.SetActive(description.name != "b_r_peasant_residence");
    }

    private static void highlightSelectedBuilding(ProductionChainView currentChain, BuildingGVO selectedBuilding,
                                                  BuildingHandleSpawnTrigger okButton)
    {
        // Items are matched with ==. The OK button takes the spawn trigger holder of the matching
        // item (the last one if several match) and keeps its previous holder if none match.
        // Unselected items have the active UI highlight started; the selected one has it stopped.
        foreach (var productionChainItemHolder in currentChain.nodes)
        {
            var itemViews = productionChainItemHolder.itemViews;
            foreach (var node in itemViews)
                if (node.description == selectedBuilding)
                {
                    node.highlight();
                    okButton.setHolder(node.spawnTriggerHolder);
                    node.stopActiveUiHighlight();
                }
                else
                {
                    node.unhighlight();
                    node.startActiveUiHighlight();
                }
        }
    }

    private bool buildingHasProductionCosts(BuildingGVO description)
    {
        // Null-safe: a null description or a null cost list counts as having no costs.
        return description != null && description.buildCosts != null && description.buildCosts.length > 0;
    }

    /// <summary>
    /// Serializable so the holder can be set up in the inspector with cost views and cost data.
    /// </summary>
    [System.Serializable]
    public class CostItemHolder : ItemHolder<CostItemView, CostGVO>
    {
    }
}
