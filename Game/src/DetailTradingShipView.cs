/*
 * Detail panel for trading ships, registered under the "tradingShip" interest. Each
 * updateSharedShipDetails call hands the ship to shipFunctionality, refreshes the cargo list,
 * amount and fill bar, and switches between the owner's view (with a sink button) and another
 * player's view. For another owner it resets name, level and avatar and requests player info. The
 * reply arrives through updatePlayerInfo and the avatar through a callback, both checked against
 * mOwnerId so late answers for a previous owner are dropped. Update runs every frame and either
 * centers the ship or calls unselectBuilding.
 */
using UnityEngine;
using AOT.Gui;
using AOT.Views.Util;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using com.alvoria.anno;
using com.alvoria.anno.enums;
using com.alvoria.anno.friend;
using com.alvoria.anno.go;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.ship;
using com.alvoria.anno.trade;

public class DetailTradingShipView : ShipDetailVisualizerBehaviour
{
    [System.Serializable]
    public class CargoItemHolder : ItemHolder<CostItemView, GoodVO>
    {
    }

    public SharedShipFunctionality shipFunctionality;

    public CargoItemHolder cargoHolder;
    public UILabel cargoAmountLabel;
    public UILabel cargoCapacityLabel;
    public UISpriteBase cargoFill;

    public ExpanderCollapser expanderCollapser;
    public GameObject sinkButton;

    public Material defaultAvatarMaterial;
    public GameObject[] activeForMyself;
    public GameObject[] activeForOtherPlayer;
    public UILabel otherPlayerName;
    public UILabel otherPlayerLevel;
    public UITexture otherPlayerTexture;

    private AvatarImage mAvatarImage;
    private readonly string[] mInterests = new string[] { "tradingShip" };
    /// <summary>
    /// Starts at 1 and is never set below 1, so the fill division in setCargoAmount cannot divide
    /// by zero.
    /// </summary>
    private double mCargoCapacity = 1.0;

    /// <summary>
    /// -1 means no owner has been processed yet, so the first ship with a positive owner id always
    /// runs the view switch.
    /// </summary>
    private int mOwnerId = -1;

    private string otherName
    {
        set { setLabel(otherPlayerName, value); }
    }

    private string otherLevel
    {
        set { setLabel(otherPlayerLevel, value); }
    }

    public override string[] interests
    {
        get { return mInterests; }
    }

    private static int playerId
    {
        get { return global.ui.mPlayerVO.playerID; }
    }

    private ShipVO currentShipVo
    {
        get { return shipFunctionality.mShip != null ? shipFunctionality.mShip.mShipVO : null; }
    }

    public void Awake()
    {
        // The string names the public updateETA method below and must stay in step with it.
        shipFunctionality.Start(this, "updateETA");
    }

    public void updateETA()
    {
        shipFunctionality.updateETA();
    }

    public void Update()
    {
        if (!gameObject.activeSelf)
            return;

        // A ship that is null, not yet rendered, or fully transparent (lastAlpha 0) ends the
        // selection instead of being centered.
        if (shallCenterShip(shipFunctionality.mShip))
            shipFunctionality.mShip.center();
        else
            global.ui.unselectBuilding();
    }

    private static bool shallCenterShip(Ship ship)
    {
        return ship != null && ship.wasRenderCalled() && ship.lastAlpha > 0;
    }

    public override void updateSharedShipDetails(Ship ship)
    {
        shipFunctionality.updateShip(ship);
        updateCargoDetails(ship);
        updatePlayerDetails(ship);
    }

    private void updateCargoDetails(Ship ship)
    {
        cargoHolder.setItems(ship.cargo);
        setCargoCapacity(ship.capacity);
        setCargoAmount(ship.totalCargoAmount);
    }

    private void setCargoCapacity(double cargoCapacity)
    {
        // A capacity of 0 or less is shown and used as 1; e.g. capacity 0 with 5 units aboard
        // gives a fill value of 5.
        mCargoCapacity = System.Math.Max(cargoCapacity, 1.0);
        cargoCapacityLabel.setGoodsText(mCargoCapacity);
    }

    private void setCargoAmount(double amount)
    {
        cargoAmountLabel.setGoodsText(amount);
        // The fill is the cargo fraction of capacity, e.g. 30 of 120 units gives 0.25.
        cargoFill.fillAmount = (float)(amount / mCargoCapacity);
    }

    private void updatePlayerDetails(Ship ship)
    {
        var ownerId = ship.ownerId;

        // An owner id of 0 or below leaves the previous player view untouched.
        if (ownerId <= 0)
            return;

        if (ownerId == playerId)
            updateMyDetails(ownerId);
        else
            updateOtherDetails(ownerId);
    }

    private void updateMyDetails(int ownerId)
    {
        // Reactivated on every update, even for the same owner, which undoes the hide done in
        // sinkShip.
        sinkButton.activate();

        // Repeated updates for the same owner skip toggling the per-player object groups.
        if (mOwnerId == ownerId)
            return;

        mOwnerId = ownerId;
        activeForOtherPlayer.deactivateAll();
        activeForMyself.activateAll();
    }

    private void updateOtherDetails(int ownerId)
    {
        if (mOwnerId == ownerId)
            return;

        mOwnerId = ownerId;
        otherName = string.Empty;
        otherLevel = string.Empty;
        // Blank name and level and the default avatar show until the requested player info
        // arrives.
        otherPlayerTexture.mainTexture = defaultAvatarMaterial.mainTexture;
        sinkButton.deactivate();
        activeForMyself.deactivateAll();
        activeForOtherPlayer.activateAll();
        ZoneProxy.requestPlayerInfo(ownerId);
    }

    public override void updatePlayerInfo(PlayerInfoVO player)
    {
        // Info for any player other than the current owner is ignored, e.g. a reply that arrives
        // after the panel moved to another owner's ship.
        if (mOwnerId != player.playerId)
            return;

        otherName = player.name;
        otherLevel = E.toString(player.level);

        if (player.hasAvatar())
        {
            var avatarFriend = FriendVO.makePseudoFriend(player);
            AvatarImage.createImage(avatarFriend, updateOtherPicture, false);
        }
    }

    private static void setLabel(UILabel label, string text)
    {
        if (label != null && text != null)
            label.text = text;
    }

    private void updateOtherPicture(int friendId, AvatarImage friend)
    {
        // Only an image for the current owner is kept, and it replaces and destroys the one held
        // before. An image arriving for another player is destroyed right away.
        if (mOwnerId == friendId)
        {
            if (friend != null)
                AvatarImage.updatePicture(otherPlayerTexture, friend);

            if (mAvatarImage != null)
                mAvatarImage.destroy();

            mAvatarImage = friend;
        }
        else
        {
            if (friend != null)
                friend.destroy();
        }
    }

    public void sinkShip()
    {
        // The button and the ship view are hidden before the sink is requested.
        sinkButton.SetActive(false);
        UiView.ANNO_UI_VIEW_DETAIL_SHIP.requestHide(null);
        SharedShipFunctionality.sinkShip(currentShipVo);
    }
}
