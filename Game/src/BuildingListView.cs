/*
 * Builds and shows the tabbed build menu. onBuildingsChanged refills every tab: the four
 * production tabs are filled by walking production chains backwards from each page's resources
 * through building inputs, and the infrastructure and public tabs are filled from buildings
 * grouped by citizen level. createBuildingItems then pushes those lists into the item views and
 * rebuilds the highlight list. A StateMachine holds the selected category, which selectTab
 * reflects in the tab visuals and the title.
 */
using System;
using System.Collections.Generic;
using AOT.Gui;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using UnityEngine;

using RalroTix;
using RalroTix.Gui;
using RalroTix.Ui;
using RalroTix.Util;

using AnnoGame = com.alvoria.anno.@global;

public class BuildingListView : UiAnchorViewBehaviour, IUiHighlight
{
    /// <summary>
    /// These values index buildingTabs, TITLE_LOCA_KEYS and the production chain pages. MATERIAL to
    /// PROPERTY are chain-filled tabs, INFRASTRUCTURE and PUBLIC are filled by level, and
    /// buildingTabs needs all seven entries.
    /// </summary>
    public enum BuildingCategory
    {
        MATERIAL = 0,
        FOOD,
        DRINKS,
        CLOTHING,
        PROPERTY,
        INFRASTRUCTURE,
        PUBLIC
    }

    [Serializable]
    public class BuildingItemHolder : ItemHolder<BuildingItemView, BuildingGVO>
    {
    }

    [Serializable]
    public class BuildingTable
    {
        public BuildingItemHolder buildingHolder;
        public List<BuildingGVO> buildingItems = new List<BuildingGVO>(8);
    }

    [Serializable]
    public class BuildingTab
    {
        public UITable buildingTabTable;
        public BuildingTable[] buildingTables;
        public GameObject tabHeader;
        public GameObject tabSelected;
        public GameObject tabDeselected;
        public RalroTix.Ui.UiHighlight highlight;
    }

    /// <summary>
    /// civLevelIndex indexes this array directly to pick the buildingsByLevel key, so the highest
    /// build-menu level must stay below its length. Each level-filled tab also needs one table per
    /// level.
    /// </summary>
    public static readonly string[] citizenLevels = new string[] { "Peasant", "Citizen", "Patrician", "Nobleman" };

    /// <summary>
    /// The order follows BuildingCategory, because selectTab indexes this array with the selection.
    /// </summary>
    private readonly string[] TITLE_LOCA_KEYS = new[]
    {
        "BuildingMaterial", "Food", "Drink", "Clothing", "Property", "Special", "Public"
    };

    public UIPanel buildingPanel;
    public BuildingTab[] buildingTabs;
    public UIPanel[] resourcePanels;
    public StateMachine selectedBuildingCategoryManager;
    public ExpanderCollapser expander;
    public BuildingItemView roadDeletionItem;

    public GameObject defaultTabIcon;

    public UILabel titleLabel;

    private static readonly BuildingGVOComparer BUILDING_GVO_COMPARER = new BuildingGVOComparer();

    public static ExpandingInterfaceProxy expandingInterfaceProxy
    {
        get { return ApplicationFacade.getInstance().retrieveProxy("ExpandingInterfaceProxy") as ExpandingInterfaceProxy; }
    }

    public static BuildMenuProxy buildMenuProxy
    {
        get { return ApplicationFacade.getInstance().retrieveProxy("BuildMenuProxy") as BuildMenuProxy; }
    }

    private readonly RalroTix.Ui.UiHighlight mHighlight = new RalroTix.Ui.UiHighlight();

    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get { return mHighlight; }
    }

    public override void Start()
    {
        base.Start();

        // The machine starts at 0 with clampCategories as its clamp, then INFRASTRUCTURE becomes
        // the current state. The tab visuals are only applied once show calls selectTab.
        selectedBuildingCategoryManager.start(0, clampCategories);
        selectedBuildingCategoryManager.currentState = (int) BuildingCategory.INFRASTRUCTURE;
        roadDeletionItem.setupRoadDeletion();

        defaultTabIcon.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
    }

    public override void show()
    {
        setBuildButtonState(UiInteractionState.ACTIVE);
        expander.expand();
        selectTab(selectedBuildingCategoryManager.currentState);
    }

    public override void hide()
    {
        setBuildButtonState(UiInteractionState.ENABLED);
        expander.collapse();
    }

    public void setState(int nextState)
    {
        // Reselecting the current state returns early, so there is no panel refresh and no
        // highlight notification.
        if (selectedBuildingCategoryManager.currentState == nextState)
        {
            return;
        }
        selectedBuildingCategoryManager.currentState = nextState;
        // The state is stored as given, but the tab is selected with the clamped value. Example: 9
        // selects PUBLIC, which is 6.
        selectTab(clampCategories(nextState));

        // This fires only when the active highlight belongs to BuildingListMediator and its item
        // name does not end in "Tab".
        if (shallReturnToPreviousHighlight())
        {
            sendNotification("HIGHLIGHT_PREVIOUS");
        }
    }

    private bool shallReturnToPreviousHighlight()
    {
        var activeHighlightItem = HighlightLookup.getActiveHighlightItem();
        return activeHighlightItem != null
               && activeHighlightItem.isForMediator("BuildingListMediator")
               && !activeHighlightItem.itemName.EndsWith("Tab", StringComparison.Ordinal);
    }

    private static void setBuildButtonState(UiInteractionState state)
    {
        // When the build button's interaction state ranks below ENABLED it is left alone.
        // Otherwise show and hide overrule it to ACTIVE and ENABLED respectively.
        if ((int) UiStateController.getInteractionState(UiButton.BUILD_ACTION) < (int) UiInteractionState.ENABLED)
        {
            return;
        }
        UiStateController.setOverruleState(UiButton.BUILD_ACTION, state);
    }

    public void onBuildingsChanged(flash.utils.Dictionary buildingsByResource, flash.utils.Dictionary buildingsByLevel)
    {
        // chainDepth starts at 0 and is incremented before the limit check, so at most three chain
        // levels are walked.
        populateRegularBuildingDescriptionList(0, buildingTabs, AnnoGame.productionChainsOnPage, buildingsByResource);
        populateSpecialBuildingsDescriptionList(buildingTabs, buildingsByLevel);

        createBuildingItems(buildingTabs);
    }

    public static int clampCategories(int category)
    {
        return Mathf.Clamp(category, (int) BuildingCategory.MATERIAL, (int) BuildingCategory.PUBLIC);
    }

    private static void populateRegularBuildingDescriptionList(int chainDepth, BuildingTab[] buildingTabs, Dictionary<int, flash.Vector<string>> productionChainsPerPage,
        flash.utils.Dictionary buildingsByResource)
    {
        for (int i = (int) BuildingCategory.MATERIAL; i <= (int) BuildingCategory.PROPERTY; i++)
        {
            // Production tabs use only their first table, which is cleared before it is refilled.
            buildingTabs[i].buildingTables[0].buildingItems.Clear();
            var chainsPerPage = productionChainsPerPage[i].getInternalList();
            populateRegularBuildingDescriptionList(chainDepth, buildingTabs[i].buildingTables[0].buildingItems, buildingsByResource, chainsPerPage);
        }
    }

    private static void populateRegularBuildingDescriptionList(int chainDepth, List<BuildingGVO> buildingDescriptions, flash.utils.Dictionary buildingsByResource, List<string> resources)
    {
        // Example: a page's resources are depth 1, the inputs of their producers depth 2, and
        // those producers' inputs depth 3; a call at depth 4 returns at once.
        chainDepth++;
        if (chainDepth > 3)
        {
            return;
        }

        // The first pass sets every input resource of each listed producer to state 1. Because
        // that happens before recursing, those inputs pass the state filter at the next depth.
        parseResourceProductionChains(buildingsByResource, resources, setStateForProductionChains);
        parseResourceProductionChains(buildingsByResource, resources, desc => populateBuildingList(chainDepth, buildingDescriptions, buildingsByResource, desc));
    }

    private static void parseResourceProductionChains(flash.utils.Dictionary buildingsByResource, List<string> resources, Action<BuildingGVO> callback)
    {
        for (int j = 0; j < resources.count(); j++)
        {
            var resource = resources[j];
            // Resources whose build-menu state is 0 or less, or that have no entry in
            // buildingsByResource, are skipped.
            if (buildMenuProxy.getStateForResource(resource) <= 0 || !buildingsByResource.hasOwnProperty(resource))
            {
                continue;
            }
            var descriptions = (buildingsByResource[resource] as flash.Vector<BuildingGVO>).getInternalList();
            for (int k = 0; k < descriptions.count(); k++)
            {
                var description = descriptions[k];
                callback(description);
            }
        }
    }

    private static void populateBuildingList(int chainDepth, List<BuildingGVO> buildingDescriptions, flash.utils.Dictionary buildingsByResource, BuildingGVO description)
    {
        // Inputs are recursed into first, so a producer is offered to the list after the buildings
        // behind its inputs. The comparer matches entries by name.
        populateRegularBuildingDescriptionList(chainDepth, buildingDescriptions, buildingsByResource, description.input.getInternalList());
        buildingDescriptions.addUnique(description, BUILDING_GVO_COMPARER);
    }

    private static void setStateForProductionChains(BuildingGVO description)
    {
        foreach (var resource in description.input.getInternalList())
        {
            UiResources uiResource;
            // Only inputs that parse to a UiResources value get a state.
            if (resource.parseUiResource(out uiResource))
            {
                buildMenuProxy.setState(uiResource, 1);
            }
        }
    }

    private static void populateSpecialBuildingsDescriptionList(BuildingTab[] buildingTabs, flash.utils.Dictionary buildingsByLevel)
    {
        for (int category = (int) BuildingCategory.INFRASTRUCTURE; category <= (int) BuildingCategory.PUBLIC; category++)
        {
            var itemTab = buildingTabs[category];
            var maxCivLevel = buildMenuProxy.getHighestLevel();
            // The loop is inclusive, so level indices 0 through the highest level are filled.
            for (var civLevelIndex = 0; civLevelIndex <= maxCivLevel; civLevelIndex++)
            {
                var buildingTable = itemTab.buildingTables[civLevelIndex];
                buildingTable.buildingItems.Clear();

                var descriptions = (buildingsByLevel[citizenLevels[civLevelIndex]] as flash.Vector<BuildingGVO>).getInternalList();

                foreach (var description in descriptions)
                {
                    // Only "special" buildings go to INFRASTRUCTURE and only "public" buildings go
                    // to PUBLIC; all other types are dropped here.
                    if(isMatchingBuildingType((BuildingCategory)category, description.type))
                    { 
                        buildingTable.buildingItems.Add(description);
                    }
                }
            }
        }
    }

    private void selectTab(int currentSelection)
    {
        for (int i = (int) BuildingCategory.MATERIAL; i <= (int) BuildingCategory.PUBLIC; i++)
        {
            // The selected tab shows its selected marker and every other tab shows its deselected
            // marker.
            buildingTabs[i].tabSelected.SetActive(i == currentSelection);
            buildingTabs[i].tabDeselected.SetActive(!(i == currentSelection));
        }

        string locaKey = TITLE_LOCA_KEYS[currentSelection];
        // The title text is looked up in the "LTT" group with the key for this category.
        titleLabel.text = locaManager.getText("LTT", locaKey);

        refreshPanels();
    }

    private void refreshPanels()
    {
        buildingPanel.Refresh();
    }

    private void createBuildingItems(IEnumerable<BuildingTab> buildingTabs)
    {
        // The list is rebuilt from scratch: for each tab, its first highlight object is added,
        // followed by the first highlight object of each visible item, renamed to the building's
        // name.
        uiHighlight.clear();

        foreach (var buildingTab in buildingTabs)
        {
            int nrOfBuildingsInTab = 0;
            uiHighlight.add(buildingTab.highlight.objects[0]);
            foreach (var buildingTable in buildingTab.buildingTables)
            {
                var buildingItemHolder = buildingTable.buildingHolder;
                buildingItemHolder.setItems(buildingTable.buildingItems);

                foreach (var buildingItemView in buildingItemHolder.itemViews)
                {
                    // itemIsInForeshadow comes from the view's last update, and foreshadowed items
                    // are neither counted nor highlighted.
                    if (buildingItemView.itemIsInForeshadow) continue;

                    ++nrOfBuildingsInTab;

                    var uiHighlightObject = buildingItemView.highlight.objects[0];
                    uiHighlightObject.name = buildingItemView.description.name;
                    uiHighlight.add(uiHighlightObject);
                }
            }
            // A tab whose header would be empty, either because it has no items or because all of
            // them are foreshadowed, has its header hidden.
            buildingTab.tabHeader.SetActive(nrOfBuildingsInTab > 0);
        }
    }

    private static bool isMatchingBuildingType(BuildingCategory category, string type)
    {
        // Production categories never match, so this only sorts buildings into the two
        // level-filled tabs.
        return (category == BuildingCategory.INFRASTRUCTURE && type == "special") ||
               (category == BuildingCategory.PUBLIC && type == "public");
    }

    private class BuildingGVOComparer : IEqualityComparer<BuildingGVO>
    {
        public bool Equals(BuildingGVO x, BuildingGVO y)
        {
            // Equality is by name only, and so is the hash.
            return x.name == y.name;
        }

        public int GetHashCode(BuildingGVO obj)
        {
            // A null name hashes to 0, which is consistent with name-only equality.
            return obj.name == null ? 0 : obj.name.GetHashCode();
        }
    }
}
