/*
 * Host panel that picks which detail visualizer to show for a selected building or ship.
 * initialize collects the visualizer components under detailItems into a dictionary keyed by the
 * interest names each one declares. The display calls map the entity to an info panel name, look
 * up the visualizer, activate only its host object, expand the matching pullout and push the
 * entity into it. Refresh methods push the remembered building or ship into the current visualizer
 * again, and onUnselect clears that state. The panel also manages the expandable need-detail
 * sections and the fade of the ship pullout.
 */
using System.Collections.Generic;
using UnityEngine;
using AOT.Views;
using RalroTix.Ui;
using com.alvoria.anno;
using com.alvoria.anno.production;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.task;
using com.alvoria.anno.trade;
using com.alvoria.anno.gui.model;

public class DetailView : UiAnchorViewBehaviour, IUiHighlight
{
    public const string TAVERN_INFOPANEL_NAME = "tavern";

    private const string TAVERN_IDENTIFIER = "b_s_tavern";
    private const string META_NAME = "<no metaName>";
    private const string WORKYARD_NAME = "DetailWorkyard";

    public GameObject[] detailItems;
    public ExpanderCollapser buildingExpander;
    public ExpanderCollapser shipExpander;
    public GameObject buildingPullout;
    public GameObject shipPullout;
    public UIPanel shipPulloutPanel;
    public TweenAlpha tweenAlpha;
    public List<ConfirmationButton> confirmationButtons;

    /// <summary>
    /// Taken during initialize from the detail item named WORKYARD_NAME; it supplies uiHighlight
    /// and stays null if no such item exists.
    /// </summary>
    private DetailWorkyardView mWorkyardView;

    private Dictionary<string, Visualizer> mDetailVisualizers;
    private Building mVisualizedBuilding;
    private Visualizer mCurrentVisualizer;
    private Ship mVisualizedShip;
    private ExpanderCollapser mActiveNeedDetail;
    private UIButtonMessage lastClickedMoveButton;

    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get { return mWorkyardView != null ? mWorkyardView.uiHighlight : null; }
    }

    public void initialize()
    {
        // Runs once; later calls do nothing because the dictionary already exists.
        if (mDetailVisualizers == null)
        {
            mDetailVisualizers = new Dictionary<string, Visualizer>(detailItems.Length);

            // The pullouts are switched on while scanning so that components under them are found,
            // since GetComponentInChildren without arguments skips inactive objects, and switched
            // off again afterwards.
            buildingPullout.SetActive(true);
            shipPullout.SetActive(true);

            foreach (var detailItem in detailItems)
            {
                findAndRegisterVisualizer(detailItem);
                // Every item starts hidden; displayEntityDetails later activates only the chosen
                // one.
                detailItem.SetActive(false);

                if (detailItem.name == WORKYARD_NAME)
                    mWorkyardView = detailItem.GetComponent<DetailWorkyardView>();
            }

            buildingPullout.SetActive(false);
            shipPullout.SetActive(false);
        }
    }

    public void collapse()
    {
        buildingExpander.collapse();
        shipExpander.collapse();
        global.ui.unselectShip();

        // Requires initialize to have run, since the dictionary is created there.
        foreach (var visualizer in mDetailVisualizers.Values)
            visualizer.view.collapse();
    }

    public void displayShipDetails(Ship ship)
    {
        mVisualizedShip = ship;

        var infopanelName = getInfoPanelName(ship);
        var visualizer = retrieveVisualizer(infopanelName, META_NAME);

        // For an unknown panel name the current visualizer stays unchanged, though mVisualizedShip
        // has already been replaced.
        if (visualizer == null)
            return;

        activateAllMeshes(true);
        // Any running fade from fadeOutShipPullout is stopped and reset and the panel alpha forced
        // to 1, so a ship reopened mid-fade appears fully visible.
        disableAlphaTweener();
        shipPulloutPanel.alpha = 1;

        var shipVisualizer = visualizer.view as IShipDetailVisualizer;
        shipVisualizer.updateSharedShipDetails(ship);
        displayEntityDetails(visualizer);
        shipExpander.expand();

        mCurrentVisualizer = visualizer;

    }

    private static string getInfoPanelName(Ship ship)
    {
        // Player trade and the three transfer task types use the trading panel; every other task
        // type gets "simpleShip".
        return isTradingShip(ship.mTaskType) ? "tradingShip" : "simpleShip";
    }

    private static bool isTradingShip(TaskType taskType)
    {
        return taskType.Equals(TaskType.PLAYER_TRADE) ||
               taskType.Equals(TaskType.TRANSFER_SMALL) ||
               taskType.Equals(TaskType.TRANSFER_MEDIUM) ||
               taskType.Equals(TaskType.TRANSFER_LARGE);
    }

    public void displayBuildingDetails(Building building)
    {
        if (building == null)
            return;

        // Re-enables the move button that moveVisualizedBuilding disabled, once a building is
        // displayed again.
        if(lastClickedMoveButton != null)
            lastClickedMoveButton.enabled = true;

        mVisualizedBuilding = building;

        var metaName = building.getMetaName();
        var infoPanelName = getInfoPanelName(metaName);
        var visualizer = retrieveVisualizer(infoPanelName, metaName);

        // When the panel type changes, the old visualizer collapses without animation before the
        // new one is shown; showing the same type again keeps its state.
        if (mCurrentVisualizer != null && visualizer != mCurrentVisualizer)
            mCurrentVisualizer.view.collapseNow();

        // Stored even when null, so a building with no matching panel clears the current
        // visualizer and later refreshes do nothing.
        mCurrentVisualizer = visualizer;

        if (mCurrentVisualizer != null)
        {
            activateAllMeshes(true);
            var buildingVisualizer = (IBuildingDetailVisualizer)mCurrentVisualizer.view;

            displayEntityDetails(mCurrentVisualizer);
            buildingExpander.expand();
            // Host activation and expansion come before the data update, so the visualizer fills
            // controls that are already active.
            buildingVisualizer.updateBuildingDetails(building, confirmationButtons);
        }
    }

    public void refreshWorkyardDetails(ProductionVO production)
    {
        // Refreshes only when the production belongs to the building on display, matched by parent
        // entity number.
        if (mCurrentVisualizer != null
            && mVisualizedBuilding != null
            && mVisualizedBuilding.mBuildingVO != null
            && production.parentEntityNr == mVisualizedBuilding.mBuildingVO.entityNr)
        {
            // The current visualizer may serve a ship, so the as-cast gives null and the update is
            // skipped.
            var buildingVisualizer = mCurrentVisualizer.view as IBuildingDetailVisualizer;

            if (buildingVisualizer != null)
                buildingVisualizer.updateBuildingDetails(mVisualizedBuilding, confirmationButtons);
        }
    }

    public void refreshBuildingDetails()
    {
        if (mCurrentVisualizer != null && mVisualizedBuilding != null)
        {
            var buildingVisualizer = mCurrentVisualizer.view as IBuildingDetailVisualizer;

            if (buildingVisualizer != null)
                buildingVisualizer.updateBuildingDetails(mVisualizedBuilding, confirmationButtons);
        }
    }

    public void refreshUpgradeCosts()
    {
        if (mCurrentVisualizer != null && mVisualizedBuilding != null)
        {
            var buildingVisualizer = mCurrentVisualizer.view as IBuildingDetailVisualizer;

            if (buildingVisualizer != null)
                buildingVisualizer.updateUpgradeCosts(mVisualizedBuilding);
        }
    }

    public void refreshShipDetails()
    {
		IShipDetailVisualizer shipVisualizer = currentShipDetailVisualizer;

        if(shipVisualizer != null)
			shipVisualizer.updateSharedShipDetails(mVisualizedShip);
    }

	public void refreshShipDetailsPlayerInfo (PlayerInfoVO playerInfo)
	{
		IShipDetailVisualizer shipVisualizer = currentShipDetailVisualizer;
		if (playerInfo != null && shipVisualizer != null) {
			shipVisualizer.updatePlayerInfo(playerInfo);
		}
	}

	private IShipDetailVisualizer currentShipDetailVisualizer
	{
		get
        {   
            // The as-cast yields null when the current visualizer serves a building, even if a
            // ship is still remembered.
            if (mCurrentVisualizer != null && mVisualizedShip != null)
				return mCurrentVisualizer.view as IShipDetailVisualizer;
			
			return null;
		}
	}

	public void moveVisualizedBuilding(GameObject moveButton)
    {
        // The clicked button is disabled against repeated move requests; the next
        // displayBuildingDetails call enables it again.
        lastClickedMoveButton = moveButton.GetComponent<UIButtonMessage>();
        lastClickedMoveButton.enabled = false;

        BuildingManipulation.startBuildingMovement(
            mVisualizedBuilding, transform, BuildingHandle.PositionMode.FORCE_GRID_POSITION);
    }

    public void demolishVisualizedBuilding()
    {
        BuildingManipulation.demolishBuilding(mVisualizedBuilding);
    }

    public void unselectVisualizedBuilding()
    {
        global.ui.unselectBuilding();
    }

    public void onUnselect()
    {
        // Clears all selection state, so refresh calls do nothing until a new building or ship is
        // displayed.
        mCurrentVisualizer = null;
        mVisualizedBuilding = null;
        mVisualizedShip = null;
    }

    public bool isBuildingEntityNrSame(int entityNr)
    {
        return mVisualizedBuilding != null
            && mVisualizedBuilding.mEntityNr == entityNr;
    }

    private string getInfoPanelName(string buildingMetaName)
    {
        // The tavern meta name maps straight to "tavern"; all others go through the global lookup,
        // and a null result selects no visualizer in retrieveVisualizer.
        return TAVERN_IDENTIFIER == buildingMetaName 
            ? TAVERN_INFOPANEL_NAME 
            : global.getInfoPanelName(buildingMetaName);
    }

    private void displayEntityDetails(Visualizer visualizer)
    {
        for (var i = 0; i < detailItems.Length; i++)
        {
            var detailItem = detailItems[i];
            // Compared by reference, so only the chosen visualizer's host is active and all other
            // items are inactive.
            detailItem.SetActive(detailItem == visualizer.host);
        }
    }

    private Visualizer retrieveVisualizer(string infopanelName, string metaName)
    {
        Visualizer visualizer = null;

        // A null panel name skips the lookup and yields null; TryGetValue leaves visualizer null
        // when the key is missing.
        if (infopanelName != null)
            mDetailVisualizers.TryGetValue(infopanelName, out visualizer);

        if (visualizer != null)
            return visualizer;

        return null;
    }

    private void findAndRegisterVisualizer(GameObject detailItem)
    {
        // A building visualizer is preferred, and the ship one is searched only when none is
        // found. Items with neither are not registered and can never be displayed.
        var visualizer = (IDetailVisualizer)detailItem.GetComponentInChildren<BuildingDetailVisualizerBehaviour>() ??
            detailItem.GetComponentInChildren<ShipDetailVisualizerBehaviour>();

        if (visualizer != null)
        {
            var visualizerStruct = new Visualizer { view = visualizer, host = detailItem };
            subscribeVisualizerToInterests(visualizerStruct);
        }
    }

    private void subscribeVisualizerToInterests(Visualizer visualizer)
    {
        var interests = visualizer.view.interests;

        // Interest names must be unique across all detail items, because Dictionary.Add throws
        // ArgumentException on a duplicate key and initialize stops there.
        foreach (var interest in interests)
            mDetailVisualizers.Add(interest, visualizer);
    }

    public override void show()
    {
    }

    /// <summary>
    /// Hiding only closes the open need-detail section; the selection state is kept.
    /// </summary>
    public override void hide()
    {
        collapseActiveDetail();
    }

    public void collapseActiveDetail()
    {
        // Toggles only when expanded, since toggling a collapsed section would open it.
        if (mActiveNeedDetail != null && mActiveNeedDetail.isExpanded())
            mActiveNeedDetail.toggle();
    }

    public void collapseActiveDetailNow()
    {
        if (mActiveNeedDetail != null && mActiveNeedDetail.isExpanded())
            mActiveNeedDetail.toggleNow();
    }

    public void fadeOutShipPullout()
    {
        activateAllMeshes(false);
        // The alpha tween is reset and played forward from the start; displayShipDetails disables
        // and resets it again.
        tweenAlpha.Reset();
        tweenAlpha.Play(true);
    }

    private void disableAlphaTweener()
    {
        tweenAlpha.enabled = false;
        tweenAlpha.Reset();
    }

    private void activateAllMeshes(bool active)
    {
        // The true argument includes inactive renderers, so meshes switched off earlier are found
        // again to be switched back on.
        var meshRenderers = tweenAlpha.gameObject.GetComponentsInChildren<MeshRenderer>(true);
        for (var i = 0; i < meshRenderers.Length; i++)
            meshRenderers[i].gameObject.SetActive(active);
    }

    public void toggleNeedDetail(ExpanderCollapser expander)
    {
        // A click on the section already tracked toggles it. A click on another section opens that
        // one instantly, closes the previous one instantly and then tracks the new one.
        if (mActiveNeedDetail == expander)
        {
            mActiveNeedDetail.toggle();
        }
        else
        {
            expander.expandNow();
            collapseActiveDetailNow();
            mActiveNeedDetail = expander;
        }
    }

    /// <summary>
    /// Pairs a visualizer with the detail item that hosts it; several interest keys can point to
    /// the same instance.
    /// </summary>
    private class Visualizer
    {
        public IDetailVisualizer view;
        public GameObject host;
    }
}
