/*
 * Shows details for a selected ship and the costs of its exploration or treasure-hunt ability.
 * Name, icons, items and ETA are delegated to a SharedShipFunctionality instance, which Awake
 * starts with "updateETA" as its repeating callback. updateSharedShipDetails resets the buttons,
 * lets the shared part refresh, then fills the cost table for an exploration or treasure-hunter
 * ship; it hides the cost GUI when no cost list was shown. Each frame, Update recenters on the
 * ship while it is visibly rendered and otherwise deselects. The button handlers look up the
 * ship's GVO and forward it to ShipProxy.
 */
using System;
using UnityEngine;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using AOT.Views.Util;

public class DetailSimpleShipView : ShipDetailVisualizerBehaviour 
{
    #region fields

    private readonly string[] mInterests = { "simpleShip" };
    private GameObject holder;
    private ShipProxy mShipProxy;
    private ZoneProxy mZoneProxy;

    public SharedShipFunctionality shipFunctionality;

    [System.Serializable]
	public class CostItemHolder : ItemHolder<CostItemView, com.alvoria.anno.gui.view.game.vo.CostGVO> {}
    
	public CostItemHolder abilityCosts;
    public GameObject costBackground;
    public GameObject costInfo;
    public GameObject costTable;
    public GameObject costHeadline;

    public GameObject disabledExplorerButton;
    public GameObject disabledTreasureHunterPopup;

    public UITable footerTable; // the table in the footer
    public ExpanderCollapser expanderCollapser;

    public GameObject sinkButton;

    #endregion

    #region properties

    public override string[] interests {
        get {
            return mInterests;
        }
    }

    /// <summary>
    /// Both proxies are looked up on first use and cached; a null result is retried on the next
    /// access.
    /// </summary>
    private ShipProxy shipProxy {
        get {
            return mShipProxy ?? (mShipProxy = ApplicationFacade.getInstance().retrieveProxy("ShipProxy") as ShipProxy);
        }
    }

    private ZoneProxy zoneProxy {
        get {
            return mZoneProxy ?? (mZoneProxy = ApplicationFacade.getInstance().retrieveProxy("ZoneProxy") as ZoneProxy);
        }
    }

    /// <summary>
    /// Null until a ship has been set on the shared functionality.
    /// </summary>
    private com.alvoria.anno.ship.ShipVO currentShipVo {
        get {
            com.alvoria.anno.ship.ShipVO shipVO = null;
            if (shipFunctionality.mShip != null) {
                shipVO = shipFunctionality.mShip.mShipVO;
            }
            return shipVO;
        }
    }

    #endregion

    /// <summary>
    /// Wires the ETA updater to this behaviour so that InvokeRepeating calls this class's updateETA
    /// by name.
    /// </summary>
    public void Awake() {
        holder = gameObject;
        shipFunctionality.Start(this, "updateETA");
    }

    #region private methods

    private void setCostGuiVisible(bool visible) {
        costBackground.SetActive(visible);
        costInfo.SetActive(visible);
        costTable.SetActive(visible);
        costHeadline.SetActive(visible);
    }

    #endregion

    #region public methods

    public override void updatePlayerInfo(com.alvoria.anno.trade.PlayerInfoVO playerInfo) 
    {
    }

    public override void updateSharedShipDetails(com.alvoria.anno.go.Ship ship)
    {
        shipFunctionality.updateShip(ship);

        // Stays false for a ship with neither ability, so the cost GUI is hidden below. updateShip
        // returns true whenever a cost list was shown, affordable or not, so the flag tracks
        // whether costs are displayed.
        bool isAffordable = false;

        // Resetting before the branches stops a previous ship's disabled buttons from staying
        // visible.
        resetShipButtons();
        
        if (ship.isExploration()) {
            isAffordable = updateShip(shipFunctionality.currentShipGVO.exploreCosts, shipFunctionality.explorationButton, disabledExplorerButton);
        }
        else if (ship.isTreasureHunter()) {
            isAffordable = updateShip(shipFunctionality.currentShipGVO.treasureHuntCosts, shipFunctionality.treasureHuntShipButton, disabledTreasureHunterPopup);
        }
        
        if (!isAffordable) {
            setCostGuiVisible(false);
        }

        // The footer is repositioned because buttons were toggled above.
        footerTable.repositionNow = true;
    }

    /// <summary>
    /// Clears old cost items. If a cost list exists, it is shown, and when the island goods and
    /// player cannot pay, the active button is swapped for the disabled one. Returns whether a cost
    /// list existed.
    /// </summary>
    private bool updateShip(mx.collections.ArrayCollection costs, GameObject affordableButton, GameObject inaffordableButton) {

        abilityCosts.deactivateAllItems();

        if (costs != null) {
            setCostGuiVisible(true);
            abilityCosts.setItems(costs.getInternalList());
            bool isAffordable = com.alvoria.anno.gui.utils.CostUtil.updateAffordabillity(costs, ZoneProxy.getIslandGoodsContainer(), zoneProxy.getPlayer());
            if (!isAffordable) 
            {
                affordableButton.SetActive(false);
                inaffordableButton.SetActive(true);
            }

            return true;
        }

        return false;
    }

    private void resetShipButtons() {
        sinkButton.SetActive(true);
        disabledTreasureHunterPopup.SetActive(false);
        disabledExplorerButton.SetActive(false);
    }

    /// <summary>
    /// While the ship has been rendered with nonzero alpha, the view recenters on it every frame;
    /// otherwise the selection is dropped.
    /// </summary>
    public void Update() {
        if (shipFunctionality.mShip.wasRenderCalled() && shipFunctionality.mShip.lastAlpha > 0) {
            shipFunctionality.mShip.center();
        }
        else {
            com.alvoria.anno.@global.ui.unselectBuilding();
        }
    }

    public void startTreasureHunt() {
        handleButtonPress(shipProxy.sendTreasureHuntButtonPressed);
    }

    public void startExploration() {
        handleButtonPress(shipProxy.sendExpeditionButtonPressed);
    }

    /// <summary>
    /// Resolves the ShipGVO by the ship's entity number at click time and passes it to the given
    /// proxy action.
    /// </summary>
    private void handleButtonPress(Func<com.alvoria.anno.gui.view.game.vo.ShipGVO, com.alvoria.anno.enums.ErrorCodes> action) {
        var shipVo = shipProxy.findShipGVO(shipFunctionality.mShip.mEntityNummer);
        action(shipVo);
    }

    /// <summary>
    /// Callback named in Awake; the countdown only advances while this panel is active in the
    /// hierarchy.
    /// </summary>
    public void updateETA() {
        if (holder.activeInHierarchy)
        {
            shipFunctionality.updateETA();
        }
    }

    /// <summary>
    /// The sink button is hidden at once so a second press is not possible, and the exploration
    /// view is asked to hide. sinkShip ignores a null ship.
    /// </summary>
    public void sinkShip() {
        sinkButton.SetActive(false);

        AOT.Gui.UiViewExtensions.requestHide(RalroTix.Gui.UiView.EXPLORATION);

        SharedShipFunctionality.sinkShip(currentShipVo);
    }

    #endregion

}
