/*
 * Holds the ship-panel widgets and logic that ship detail views share. A holder calls Start with
 * itself and the name of its own ETA method, then calls updateShip on each refresh. updateShip
 * fills name, upkeep, icons and ship type, starts the ETA countdown, looks up the ship's GVO to
 * build the item slot list, and chooses which ability button is shown. The nested ETAUpdater
 * counts down once per second through InvokeRepeating on the holder, whose callback comes back
 * into updateETA here.
 */
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view.game.vo;

using System;
using System.Collections.Generic;
using RalroTix;
using AOT.Gui;
using AOT.Views.Util;

using UnityEngine;

using com.alvoria.util;

[Serializable]
public class SharedShipFunctionality
{
    #region fields

    public UILabel shipName;
    public UILabel upkeep;

    public IconHolder headerIcon;
    public IconHolder departureIcon;
    public IconHolder destinationIcon;

    [Serializable]
    public class ShipItemHolder : ItemHolder<ShipItemView, ShipItemDescription> { }

    public ShipItemHolder itemHolder;

    /// <summary>
    /// Last ship passed to updateShip; the owning view reads it for the entity number, render state
    /// and centering.
    /// </summary>
    public com.alvoria.anno.go.Ship mShip;
   
    public GameObject treasureHuntShipButton;
    public GameObject simpleShipButton;
    public GameObject explorationButton;
    public UILabel shipType;
    public ShipGVO currentShipGVO;

    /// <summary>
    /// Rebuilt on each GVO update; generateShipItems appends to it.
    /// </summary>
    private List<ShipItemDescription> shipItems;

    public ETAUpdater etaUpdater;

    /// <summary>
    /// Countdown state: setETA starts from a number of seconds, each repeating call subtracts one
    /// until zero, then the invoke is cancelled and the arrival text is shown.
    /// </summary>
    [Serializable]
    public class ETAUpdater {
        public const float ETA_UPDATE_INTERVAL_SECONDS = 1f;

        public UILabel etaLabel;
        public TweenPosition etaFill;
        public IconHolder etaIcon;

        private string mUpdateETAFunctionName;
        private MonoBehaviour mHolder;
        private float mTravelTimeSeconds;
        private float mEtaSeconds;
        private bool mIsUpdatingETA;

        public void setup(MonoBehaviour holder, string updateETAFunctionName) {
            mHolder = holder;
            mUpdateETAFunctionName = updateETAFunctionName;
        }

        /// <summary>
        /// Travel time and remaining time start equal, so the fill factor starts at 0 and the tween
        /// runs over the full ETA in seconds.
        /// </summary>
        public void setETA(float etaSeconds) {
            mTravelTimeSeconds = mEtaSeconds = etaSeconds;
            setETALabelText(mEtaSeconds);
            startUpdatingETA(etaSeconds);

            if (etaFill != null) {
                etaFill.duration = etaSeconds;
                etaFill.setFactor((mTravelTimeSeconds - mEtaSeconds) / mTravelTimeSeconds);
                etaFill.Play(true);
            }
        }

        /// <summary>
        /// Starting from 3 seconds, the label reads 2, 1 and 0 over three calls, and the fourth
        /// call stops the updates.
        /// </summary>
        public void updateETA() {
            if (mEtaSeconds > 0) {
                mEtaSeconds--;

                setETALabelText(mEtaSeconds);
            } else {
                stopUpdatingETA();
            }
        }

        private void setETALabelText(float etaSeconds) {
            if (etaLabel != null) {
                etaLabel.setTimeText(etaSeconds);
            }
        }

        /// <summary>
        /// Guarded by mIsUpdatingETA so a second setETA during a countdown does not register
        /// another repeating invoke.
        /// </summary>
        private void startUpdatingETA(float travelTimeS) {
            if (!mIsUpdatingETA) {
                mHolder.InvokeRepeating(mUpdateETAFunctionName, 0, ETA_UPDATE_INTERVAL_SECONDS);
                mIsUpdatingETA = true;
            }
        }

        /// <summary>
        /// Acts only while counting, so the cancel and the label change happen once.
        /// </summary>
        private void stopUpdatingETA() {
            if (mIsUpdatingETA) {
                mHolder.CancelInvoke(mUpdateETAFunctionName);

                etaLabel.text = "Arrived!";
                mIsUpdatingETA = false;
            }
        }
    }

    #endregion

    private MonoBehaviour mHolder;

    public void Start(MonoBehaviour holder, String updateETAFunctionName) {
        mHolder = holder;
        etaUpdater.setup(mHolder, updateETAFunctionName);
    }

    /// <summary>
    /// Items without a display name are skipped and return false, so callers count only items that
    /// were added.
    /// </summary>
    private bool generateShipItems(ItemGVO item) {
        if (item.displayName != null) {
            string description = generateCommentString(item);
            shipItems.Add(new ShipItemDescription
            {
                icon = new Prefab(item.displayIcon.camelCaseToLowerCase()),
                effect = description,
            });

            return true;
        }

        return false;
    }

    public void updateShip(com.alvoria.anno.go.Ship ship) {
        mShip = ship;
        setName("Ship " + ship.mShipVO.visualShip.shipCounter);
        upkeep.setCoinsText(-ship.mShipDefinition.upkeep);

        var shipPrefab = ship.getIconPrefab();

        headerIcon.setIcon(shipPrefab);
        etaUpdater.etaIcon.setIcon(shipPrefab);

        // The ship's visual speed value is passed as the ETA in seconds.
        etaUpdater.setETA(ship.mShipVO.visualShip.speed);

        shipType.setLocalizedItemText(ship.mShipDefinition.name);


        // If it belongs to someone else, it is regular Ship
        bool hideExploreAbilities = true;

        // Without a proxy or a matching GVO, the slot list is not rebuilt and currentShipGVO keeps
        // its previous value.
        var shipProxy = ApplicationFacade.getInstance().retrieveProxy("ShipProxy") as com.alvoria.anno.gui.model.ShipProxy;
        if (shipProxy != null) {
            var theShip = shipProxy.findShipGVO(ship.mShipVO.entityNr);
            if (theShip != null) {
                updateShipGVO(theShip);

                if (!theShip.myOwnShip) {
                    hideExploreAbilities = false;
                }
            }
        }        

        if (hideExploreAbilities) {
            // only simpleship has explore shipcommand, so we need to check if there is another type of ship
            if (ship.isExploration() || ship.isTreasureHunter()) {
                hideExploreAbilities = false;
            }
        }

        // The simple ship button shows only for a ship that is neither exploration nor treasure
        // hunter and that is the player's own or has no GVO found.
        simpleShipButton.SetActive(hideExploreAbilities);

        explorationButton.SetActive(ship.isExploration());
        treasureHuntShipButton.SetActive(ship.isTreasureHunter());
    }

    /// <summary>
    /// Fills slots in the order skill, epic, general; general items without a display name are
    /// filtered out before counting. Remaining slots up to numGeneralSlots are padded with empty
    /// descriptions. With 6 general slots, 1 skill item, 0 epic items and 2 named general items, 3
    /// empty entries are added; a negative difference adds none.
    /// </summary>
    private void updateShipGVO(ShipGVO gvo) {
        currentShipGVO = gvo;

        shipItems = new List<ShipItemDescription>();
        int numRow = 0;

        if (gvo.numSkillSlots > 0) {
            numRow = generateSlotItems(gvo.skillSlots.getInternalList());
        }

        int epicItems = 0;
        if (gvo.numEpicSlots > 0) {
            epicItems = generateSlotItems(gvo.epicSlots.getInternalList());
        }

        int generalItems = 0;
        if (gvo.numGeneralSlots > 0) {
            generalItems = generateSlotItems(gvo.generalSlots.getInternalList().where(item => ((ItemGVO)item).displayName != null));
        }

        int emptySlots = gvo.numGeneralSlots - (epicItems + generalItems + numRow);
        for (int i = 0; i < emptySlots; i++) {
            shipItems.Add(new ShipItemDescription());
        }

        itemHolder.setItems(shipItems);
    }

    /// <summary>
    /// Using generateShipItems as the count predicate both adds each named item and counts it.
    /// </summary>
    private int generateSlotItems(IEnumerable<object> list) {
        return list.cast<ItemGVO>().count(generateShipItems);
    }

    private string generateCommentString(ItemGVO item) {
        List<string> texts = ItemEffectGatherer.getLocalizedEffectTextsFrom(item);
        return texts.toStringWithSeperator(string.Empty);
    }

    public void updateETA() {
        etaUpdater.updateETA();
    }

    private void setName(string name) {
        shipName.text = name;
    }

    private void setUpkeep(int aUpkeep) {
        NGUIUtil.setIntText(upkeep, aUpkeep);
    }

    /// <summary>
    /// Ignores a null ship; otherwise the delete command goes to the global ship controller.
    /// </summary>
    public static void sinkShip(com.alvoria.anno.ship.ShipVO ship) {
        if (ship == null) {
            return;
        }
        com.alvoria.anno.@global.ui.mShipController.deleteShipCommand(ship);
    }
}
