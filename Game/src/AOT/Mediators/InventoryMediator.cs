/*
 * Keeps the inventory view in step with the zone inventory and highlights items the player has
 * just bought. REFRESH_INVENTORY, GAIN_RESOURCES_SHOP and the UI SHOW/HIDE events drive it. A
 * bought item's name is stored, the item list is rebuilt, and a coroutine marks the matching items
 * one frame later if the buy-item layout is shown. Hiding the view clears every highlight and
 * stored name. Applying an item goes through a set of pending ids, may cap or refuse some item
 * kinds, then asks the zone proxy to apply it and may announce a gain animation. While no ships
 * are known, a refresh also looks for a first ship item and points the player to it.
 */
using AOT.Gui;
using com.alvoria.anno.gui.view.game.vo;
using PureMVC.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using flash;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;
using RalroTix.Ui;
using AOT.Render;
using AOT.Views;
using com.alvoria.anno;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.good;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.controller;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.item;
using com.alvoria.anno.map;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.sound;
using com.alvoria.anno.userTrigger;


namespace AOT.Mediators
{
    public class InventoryMediator : UiMediator
    {
        public new const string NAME = "InventoryMediator";
        
        /// <summary>
        /// Set once any item has been highlighted; tryStopItemHighlight resets state only while
        /// this is true.
        /// </summary>
        private bool mHasItemHighlight;
        /// <summary>
        /// Display name of the latest bought item; a newer purchase pushes the previous name into
        /// mBoughtItemList.
        /// </summary>
        private string mBoughtItemName;
        /// <summary>
        /// Ids whose application was requested since the last inventory refresh, used to ignore
        /// repeated taps; onInventoryChanged empties it.
        /// </summary>
        private readonly HashSet<int> mPendingItemApplications = new HashSet<int>(Comparers.INT);
        /// <summary>
        /// The one item holding the single highlight for mBoughtItemName; it is switched off before
        /// another item takes its place.
        /// </summary>
        private InventoryItem mActiveHighlight;
        private List<string> mBoughtItemList = new List<string>();
        /// <summary>
        /// Items highlighted in multi mode because they match earlier purchases; the Contains check
        /// keeps each one in the list once.
        /// </summary>
        private List<InventoryItem> mActiveMultiHighlight = new List<InventoryItem>();
        /// <summary>
        /// Written by onApplyItem; when true after a successful apply, a GAIN_RESOURCES_INVENTORY
        /// notification carrying the item is sent.
        /// </summary>
        public bool animation = false;
        private const string POPUP_SHIP_TITLE_LOCA = "PopupShipTitle";
        private const string POPUP_SHIP_MESSAGE_LOCA = "PopupShipMessage";

        /// <summary>
        /// Latches to true once the ship controller holds ships or an AddShip item has been found;
        /// after that the first-ship check is skipped.
        /// </summary>
        private bool mShipsAreKnown;

        public InventoryMediator() : base(NAME, new List<string> {
            ApplicationFacade.REFRESH_INVENTORY,
            ApplicationFacade.GAIN_RESOURCES_SHOP}) { }

        protected InventoryView view
        {
            get { return viewComponent as InventoryView; }
        }

        private static ZoneProxy zoneProxy
        {
            get { return ApplicationFacade.getInstance().retrieveProxy(ZoneProxy.NAME) as ZoneProxy; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case ApplicationFacade.REFRESH_INVENTORY:
                    onInventoryChanged();
                    // The list is rebuilt before the highlight starts, so the coroutine searches
                    // the fresh items.
                    tryStartHighlightForBoughtItem();
                    break;

                case ApplicationFacade.GAIN_RESOURCES_SHOP:
                    saveBoughtItemName(n.body);
                    break;

            }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    if (saveBoughtItemName(n.data))
                    {
                        // when user buys a shop item, manually change current layout data, so the highlight is found
                        UiView.DATA_INVENTORY_BUY_ITEM.tryChangeCurrentLayoutData(null);
                    }
                    onInventoryChanged();
                    tryStartHighlightForBoughtItem();
                    view.show();
                    break;

                case UiNotification.Type.HIDE:
                    tryStopItemHighlight();
                    view.hide();
                    break;
            }
        }

        /// <summary>
        /// Takes the name from a string or from a ShopItemGVO. Any other type, or an empty name,
        /// returns false and leaves state unchanged. For example, buying "A" and then "B" leaves
        /// mBoughtItemName as "B" and mBoughtItemList as ["A"]. Returns true when a name was
        /// stored.
        /// </summary>
        private bool saveBoughtItemName(object data)
        {
            string name = data as string;
            ShopItemGVO shopItem = data as ShopItemGVO;

            string itemName = null;
            if (name != null)
            {
                itemName = name;
            }
            else if (shopItem != null)
            {
                itemName = shopItem.name;
            }

            if (E.hasChars(itemName))
            {
                if (E.hasChars(mBoughtItemName))
                {
                    mBoughtItemList.Add(mBoughtItemName);
                }
                mBoughtItemName = itemName;
                return true;
            }
            return false;
        }

        private void onInventoryChanged()
        {
            // New inventory data means earlier applications are settled, so the same ids may be
            // applied again.
            mPendingItemApplications.Clear();

            var inventoryItems = zoneProxy.getInventory().getInternalList();
            view.setInventoryItems(inventoryItems);

            if (!mShipsAreKnown)
            {
                // Ships already in the ship controller count as known, so the inventory scan is
                // skipped.
                mShipsAreKnown = global.ui.mShipController.mShips_vector != null && global.ui.mShipController.mShips_vector.Length > 0;
                if (!mShipsAreKnown)
                {
                    checkForFirstShipInInventory(inventoryItems);
                }
            }
        }

        /// <summary>
        /// Counts inventory entries named "AddShip". The trigger runs only when exactly one is
        /// found, and it passes that entry's display name. Any positive count marks ships as known,
        /// so later refreshes skip this method.
        /// </summary>
        private void checkForFirstShipInInventory(List<object> inventoryItems)
        {
            if (mShipsAreKnown)
                return;

            string itemName = string.Empty;
            int shipCount = 0;

            for (int i = 0; i < inventoryItems.Count; i++)
            {
                var inventoryItem = inventoryItems[i] as ItemGVO;
                if (inventoryItem != null && inventoryItem.name == "AddShip")
                {
                    shipCount++;
                    itemName = inventoryItem.displayName;
                }
            }

            if(!mShipsAreKnown && shipCount == 1)
            {
                triggerFirstShipInInventory(itemName);
            }
            mShipsAreKnown = shipCount > 0;
        }

        /// <summary>
        /// Stores the display name as a bought item so the inventory highlight can find it, then
        /// shows a popup. If the inventory expander is open, the item highlight is tried at once.
        /// Otherwise the first highlight object of the view behind the "HaveButtonMediator"
        /// mediator is started, if that view has one.
        /// </summary>
        public void triggerFirstShipInInventory(string shipDisplayName)
        {
            saveBoughtItemName(shipDisplayName);

            LocaManager loca = LocaManager.getInstance();

            var popupMessage = new PurchasePopupView.GenericMessage()
            {
                title = loca.getText(LocaCategories.LAB, POPUP_SHIP_TITLE_LOCA),
                text = loca.getText(LocaCategories.LAB, POPUP_SHIP_MESSAGE_LOCA),
                icon = "ShipSmall"
            };

            this.sendNotification(ApplicationFacade.SHOW_NOTIFICATION_MESSAGE, popupMessage);

            bool inventoryShown = view.expander.isExpanded();
            if (inventoryShown)
            {
                tryStartHighlightForBoughtItem();
            }
            else
            {
                HaveButtonMediator haveButtonMediator = ApplicationFacade.instance.retrieveMediator("HaveButtonMediator") as HaveButtonMediator;
                if (haveButtonMediator != null)
                {
                    HaveButtonView haveButtonView = haveButtonMediator.viewComponent as HaveButtonView;
                    if (haveButtonView != null && haveButtonView.highlight.objects.Length > 0)
                    {
                        UiHighlightObject highlightObject = haveButtonView.highlight.objects[0];
                        UiHighlight.start(highlightObject.highlight, highlightObject.collider);
                    }
                }
            }
        }

        private void tryStartHighlightForBoughtItem()
        {
            if (canStartHighlightForBoughtItem())
            {
                E.startCoroutine(startHighlightForBoughtItem());
            }
        }

        /// <summary>
        /// Waits one frame, then checks the conditions again, because the layout may have closed in
        /// the meantime. An item matching mBoughtItemName takes the single highlight from the
        /// previous holder. Items matching earlier purchases each get a multi highlight once.
        /// </summary>
        private IEnumerator startHighlightForBoughtItem()
        {
            yield return null;

            if (canStartHighlightForBoughtItem())
            {
                foreach (InventoryItem item in view.itemHolder.items)
                {
                    string itemName = item.getDescription().displayName;
                    if (itemName == mBoughtItemName)
                    {
                        // An item whose view already has its own UiHighlightAnimation gets no
                        // extra highlight, but the flag is still set so that hiding resets the
                        // stored names.
                        if (item.view == null || !hasUiHighlightAnimationComponent(item.view))
                        {
                            if (mActiveHighlight != null)
                            {
                                mActiveHighlight.setHighlight(false);
                            }

                            mActiveHighlight = item;
                            item.setHighlight(true);
                        }
                        mHasItemHighlight = true;
                    }
                    else if (mBoughtItemList.Contains(itemName))
                    {
                        var owner = item;
                        if (!mActiveMultiHighlight.Contains(owner))
                        {
                            mActiveMultiHighlight.Add(owner);
                            owner.setHighlight(true, true);
                            mHasItemHighlight = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs the buy-item layout to be shown and a non-empty bought name.
        /// </summary>
        private bool canStartHighlightForBoughtItem()
        {
            return UiView.DATA_INVENTORY_BUY_ITEM.isShown() && E.hasChars(mBoughtItemName);
        }

        private void tryStopItemHighlight()
        {
            if (mHasItemHighlight)
                stopItemHighlight();
        }

        /// <summary>
        /// Clears the single and multi highlights, the bought names and the flag, then sends
        /// HIGHLIGHT_RESTART.
        /// </summary>
        private void stopItemHighlight()
        {
            if (mActiveHighlight != null)
            {
                mActiveHighlight.setHighlight(false);
                mActiveHighlight = null;
            }
            mHasItemHighlight = false;
            mBoughtItemName = null;
            mBoughtItemList.Clear();
            foreach (InventoryItem item in mActiveMultiHighlight)
            {
                item.setHighlight(false, true);
            }
            mActiveMultiHighlight.Clear();

            this.sendNotification(ApplicationFacade.HIGHLIGHT_RESTART);
        }

        private static bool hasUiHighlightAnimationComponent(InventoryItemView view)
        {
            // Passing true includes inactive children in the search.
            return view.GetComponentsInChildren(typeof(UiHighlightAnimation), true).firstOrDefault() != null;
        }

        /// <summary>
        /// Applying an item whose view has its own highlight animation ends the bought-item
        /// highlighting first.
        /// </summary>
        public void onApplyItem(InventoryItemView view, ItemGVO item)
        {
            if (mHasItemHighlight && hasUiHighlightAnimationComponent(view))
            {
                stopItemHighlight();
            }

            animation = false;

            // HashSet.Add returns false for an id that is already pending, so a second tap before
            // the next refresh only logs a warning.
            if (mPendingItemApplications.Add(item.id))
            {
                var itemVo = global.ui.mComponentController_Zone.getComponentDataForEntityNr(item.id) as ItemVO;
                // Returning here leaves the id pending until the next inventory refresh.
                if (itemVo == null)
                {
                    Log.xerror(Tags.GAME, "Application of item with id {0} failed: corresponding item VO could not be found in zone component controller.", item.id);
                    return;
                }

                var targetType = itemVo.getItemDefinitionVO().targetType;
                // The advisor is shown, but the method does not return here, so the application
                // continues below.
                if (TargetType.NotUsable == targetType)
                {
                    GameMediator.showAdvisor(
                        "AdvisorItemCannotBeAppliedTitle",
                        "AdvisorItemCannotBeAppliedText",
                        4u);
                }

                int amount = item.amount;
                var definitionVoName = itemVo.getItemDefinitionVO().name;
                switch (definitionVoName)
                {
                    case ItemDefines.ADD_GOOD:
                        GoodVO good = ZoneProxy.getIslandGoodsContainer().getGoodVO(item.getParameter(1));
                        var amountNow = ZoneProxy.getIslandGoodsContainer().getAmount(good.id);
                        var amountMax = ZoneProxy.getIslandGoodsContainer().maxAmount;
                        // Caps the amount to the free storage: with maxAmount 1000, 400 goods held
                        // and a multiplier of 100, (1000 - 400) / 100 = 6. An item amount of 10
                        // becomes 6 on the passed ItemGVO, and animation is set only when the
                        // result is positive.
                        var goodsGainPossible = (amountMax - amountNow) / GameSettingsVO.GOODS_MULTIPLIER;

                        if (amount > goodsGainPossible)
                        {
                            item.amount = (int)goodsGainPossible;
                        }

                        animation = goodsGainPossible > 0;
                        break;

                    case ItemDefines.ADD_COINS:
                        double coinsNow = zoneProxy.getPlayer().coins;
                        double coinLimit = zoneProxy.getCoinLimit();

                        // The coin amount is scaled by UNIT_SCALE_FACTOR before it is compared
                        // with the limit. If it is refused, the id is removed from the pending set
                        // so the player can try again.
                        if (coinsNow + item.amount*defines.UNIT_SCALE_FACTOR > coinLimit)
                        {
                            GameMediator.showAdvisor(
                                "AdvisorTreasuryFullTitle",
                                "AdvisorTreasuryFullText",
                                4u);

                            mPendingItemApplications.Remove(item.id);
                            return;
                        }

                        animation = true;
                        break;

                    case ItemDefines.LOOTTABLE:
                        animation = true;
                        // The item sent with GAIN_RESOURCES_INVENTORY then carries the ADD_GOOD
                        // name and the loot-table content instead of its own.
                        item.name = ItemDefines.ADD_GOOD;
                        item.content = defines.LOOTTABLE_ITEM_NAME;
                        break;
                }

                // This check runs after the switch, so any amount cap has already been written.
                // Returning here leaves the id pending.
                if (triedToApplyShipOutsideMainIsland(definitionVoName))
                {
                    GameMediator.showAdvisor(
                        "AdvisorNoShipsOutsideMainIslandTitle",
                        "AdvisorNoShipsOutsideMainIslandText",
                        4u);

                    return;
                }

                zoneProxy.applyItem(item.id);
                if (animation)
                {
                    ApplicationFacade.sendNotification(ApplicationFacade.GAIN_RESOURCES_INVENTORY, item);

                }
            }
            else
            {
                Log.xwarn(Tags.PLATFORM, "Application of item with id {0} was ignored as it is already pending.", item.id);
            }
        }

        /// <summary>
        /// Returns the stacked inventory of the registered mediator, or null when the mediator or
        /// its view is missing. If the view has no stacked list yet, the inventory is refreshed
        /// once and the view is asked again.
        /// </summary>
        public static List<ItemGVO> getStackedInventory()
        {

            List<ItemGVO> items = null;

            InventoryMediator mediator = (InventoryMediator)ApplicationFacade.instance.retrieveMediator(NAME);

            if (mediator != null && mediator.view != null)
            {
                items = mediator.view.getStackedInventory();

                if (items == null)
                {
                    mediator.onInventoryChanged();
                    items = mediator.view.getStackedInventory();
                }
            }

            return items;
        }

        private static bool triedToApplyShipOutsideMainIsland(string definitionVoName)
        {
            // Only island id 1 counts as the main island here.
            return definitionVoName == ItemDefines.ADD_SHIP && global.ui.mVisibleIslandId != 1;
        }
    }
}
