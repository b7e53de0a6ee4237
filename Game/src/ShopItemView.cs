/*
 * Shows one shop offer and carries out its purchase. setup builds two private strategies once, and
 * update then picks one by description.isIAPItem: ShopItemOrderView for items paid with in-game
 * costs, ShopIAPItemView for real-money packs. The chosen strategy fills the shared labels, icons,
 * tints and limit display, and later refresh and onBuyItem calls go to the same strategy. Order
 * items check level requirements and affordability to decide whether the buy root shows and which
 * labels turn red. Their buy either places a single-unit ShopOrder or opens a currency shop with
 * an alert. IAP items send a purchase-request notification when the device can pay.
 */
using System.Collections.Generic;
using UnityEngine;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.components;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.population;
using com.alvoria.anno.shop;
using com.alvoria.util;
using RalroTix;
using RalroTix.InAppPurchase;
using PureMVC.Interfaces;
using StringUtil = com.alvoria.util.StringUtil;
using Array=flash.Array;

public class ShopItemView : MonoBehaviour, IItemView<ShopItemGVO> {
    private const string NEEDEDINTERMEDIATELEVEL = "NeededIntermediateLevel";
    private const string NEEDEDPLAYERLEVEL = "NeededPlayerLevel";
    /// <summary>
    /// Filled with the required level, e.g. level 12 gives PlayerLevel12, which is passed as the
    /// argument of the NeededPlayerLevel text.
    /// </summary>
    private const string PLAYERLEVEL = "PlayerLevel{0}";
    private const string CANT_AFFORD_ALERT_TITLE = "ANNO_BUY_ITEM";
    private const string CANT_AFFORD_ALERT_RUBIES = "TRADE_TO_LESS_GOODS";
    private const string CANT_AFFORD_ALERT_COINS = "ShopPurchaseCouldNotAffordText";

    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public IconHolder shopIcon;
    public AnimationController changeAnimator;
    public UISpriteBase[] tintObjects;
    public IconHolder costIcon;
    public UILabel costLabel;
    public ExpanderCollapser expanderCollapser;
    public LimitView limit;
    public GameObject buyRoot;

    private ShopItemOrderView mOrder;
    private ShopIAPItemView mIapItem;
    private ShopItemBaseView mCurrentItemView;
    /// <summary>
    /// One tint per item quality, indexed by description.quality.ordinal in both strategies.
    /// </summary>
    private Color[] mHeaderBackgroundTints;

    [System.Serializable]
    public class LimitView {
        public GameObject root;
        public UILabel lable;

        public void setText(ShopItemGVO description) {
            int limit = description.limit;
            // -1 means the item has no limit and hides the root. Otherwise the tooltip shows the
            // number still available from ZoneProxy, not the limit itself.
            if (limit == -1) {
                root.SetActive(false);
            }
            else {
                root.SetActive(true);

                lable.setLocalizedToolTip("ItemLimitTooltip", new Array(left(description).toString()));
            }
        }

        /// <summary>
        /// Also read by ShopItemOrderView.buy, which sends its notifications only while this is not
        /// zero.
        /// </summary>
        public static int left(ShopItemGVO description) {
            return ZoneProxy.getAvailableItemsByShopItemGVO(description);
        }
    }

    public ShopItemGVO description { get; private set; }
    public ItemController itemController { get; set; }

    public ExpanderCollapserInternal accessExpanderCollapser() {
        return expanderCollapser.expanderCollapser;
    }

    /// <summary>
    /// Must run before update, because update calls setup on one of the strategies created here.
    /// </summary>
    public void setup() {
        mOrder = new ShopItemOrderView(this);
        mIapItem = new ShopIAPItemView(this);
        mHeaderBackgroundTints = AotGlobals.tintColors.tintColors;
    }

    /// <summary>
    /// Fetched from the facade by name on every access rather than cached.
    /// </summary>
    private static ShopProxy shopProxy {
        get { return (ShopProxy) retrieveProxy("ShopProxy"); }
    }

    protected static IProxy retrieveProxy(string proxyName) {
        return ApplicationFacade.instance.retrieveProxy(proxyName);
    }

    /// <summary>
    /// Only update assigns mCurrentItemView, so refresh and onBuyItem need update to have run
    /// first.
    /// </summary>
    public void update(ShopItemGVO aDescription) {
        description = aDescription;

        if (description.isIAPItem) {
            mCurrentItemView = mIapItem;
        }
        else {
            mCurrentItemView = mOrder;
        }
        mCurrentItemView.setup();
    }

    public void refresh() {
        mCurrentItemView.refresh();
    }

    public void onBuyItem() {
        mCurrentItemView.buy();
    }

    public void displayInfo() {
        // Opens the item detail view and also tells listeners which item was chosen.
        RalroTix.Gui.UiView._SHOP_ITEM.requestShow(description);
        ApplicationFacade.sendNotification("shopItemSelected", description);
    }

    /// <summary>
    /// The strategies never store the description: they read it through the owning view, so they
    /// always see the last binding.
    /// </summary>
    private abstract class ShopItemBaseView {
        protected readonly ShopItemView mView;

        public abstract void setup();

        public abstract void buy();

        public abstract void refresh();

        protected ShopItemBaseView(ShopItemView view) {
            mView = view;
        }

        protected ShopItemGVO description {
            get { return mView.description; }
        }

        protected void setIcons(string newIcon) {
            setIcons(new Prefab(newIcon));
        }

        private void setIcons(Prefab newIcon) {
            ClippedMeshBase clippedMesh = mView.changeAnimator.GetComponent<ClippedMeshBase>();

            // After the icon is replaced, the clipped mesh refreshes so the new icon is clipped
            // too; the change animator is then reset.
            System.Action<GameObject> renewIcon = (renewedIcon) => {
                clippedMesh.refreshState();
            };
            mView.shopIcon.setIcon(newIcon, null, renewIcon);
            mView.changeAnimator.reset();
        }
    }

    private class ShopItemOrderView : ShopItemBaseView {
        /// <summary>
        /// Both flags are set during setup or refresh and read by buy. mIsRubyTransaction picks
        /// which currency shop opens when the item can't be paid for.
        /// </summary>
        private bool mIsAffordAble;
        private bool mIsRubyTransaction;

        public ShopItemOrderView(ShopItemView view) : base(view) {
        }

        public override void setup() {
            mView.nameLabel.setLocalizedItemText(description.name);

            setIcons(description.iconName.camelCaseToLowerCase());

            // Runs before the limit text, so the availability check and label colours are settled
            // first.
            handleBuyOption();

            foreach (UISpriteBase sprite in mView.tintObjects) {
                sprite.color = mView.mHeaderBackgroundTints[description.quality.ordinal];
            }

            mView.limit.setText(description);
        }

        public override void buy() {
            if (mIsAffordAble) {
                // LimitView.left is read after the order is placed; if it is zero at that point,
                // neither notification goes out.
                shopProxy.placeOrder(new ShopOrder(description, 1));

                if (LimitView.left(description) != 0) {
                    ApplicationFacade.sendNotification("SHOP_PLACE_ORDER", description);
                    ApplicationFacade.sendNotification("GAIN_RESOURCES_SHOP", description);
                }
            }
            else if (mIsRubyTransaction) {
                // Hard-currency cost: the hard-currency layout is selected and the rubies alert
                // shown; any other cost type leads to the coins layout and alert.
                RalroTix.Gui.UiView._HARD_CURRENCTY_SHOP.tryChangeCurrentLayoutData(ShopScreenView.Type.HARD_CURRENCY_SHOP);
                AlertScreenOkData alertData = new AlertScreenOkData(CANT_AFFORD_ALERT_TITLE.asLocalizedLabel(), CANT_AFFORD_ALERT_RUBIES.asLocalizedLabel(), AlertBaseMediator.ok);
                RalroTix.Gui.UiView._ALERT_SCREEN_OK.requestShow(alertData);
            }
            else {
                RalroTix.Gui.UiView._HARD_CURRENCTY_SHOP.tryChangeCurrentLayoutData(ShopScreenView.Type.COINS_SHOP);
                AlertScreenOkData alertData = new AlertScreenOkData(CANT_AFFORD_ALERT_TITLE.asLocalizedLabel(), CANT_AFFORD_ALERT_COINS.asLocalizedLabel(), AlertBaseMediator.ok);
                RalroTix.Gui.UiView._ALERT_SCREEN_OK.requestShow(alertData);
            }
        }

        private void handleBuyOption() {
            // When a level requirement fails, costs are not redrawn: checkBuyButton has already
            // written the requirement text, so only its colour is applied.
            if (checkBuyButton()) {
                updateCosts(description.cost.getInternalList());
                setDescriptionText();
            }
            else {
                mIsAffordAble = false;
                setAffordanceLabelColor(mView.descriptionLabel, Color.black, Color.red);
            }
        }

        private void setDescriptionText() {
            // With effects, only the first effect is shown, with its first letter uppercased and a
            // newline added, e.g. "adds 5 wood" becomes "Adds 5 wood\n". An empty first effect
            // leaves the label empty.
            List<string> attachmentEffects = ItemEffectGatherer.getLocalizedEffectTextsFrom(description);

            if (attachmentEffects.Count > 0) {
                string toolTipText = string.Empty;
                if (attachmentEffects.Count > 0 && attachmentEffects[0] != string.Empty) {
                    char[] convertArray = attachmentEffects[0].ToCharArray();
                    convertArray[0] = char.ToUpperInvariant(convertArray[0]);
                    toolTipText += new string(convertArray) + "\n";
                }


                mView.descriptionLabel.text = toolTipText;
            }
            else {
                // Without effects, the item name with its first letter uppercased is passed to
                // setLocalizedMoodText.
                char[] convertArray = description.name.ToCharArray();
                convertArray[0] = char.ToUpperInvariant(convertArray[0]);
                mView.descriptionLabel.setLocalizedMoodText(new string(convertArray));
            }

            mView.descriptionLabel.color = Color.black;
        }

        /// <summary>
        /// Checks limit, level and affordability again so the row reflects the player's current
        /// goods.
        /// </summary>
        public override void refresh() {
            mView.limit.setText(description);
            handleBuyOption();
        }

        private void visualizeChange() {
            mView.changeAnimator.trigger();
        }

        private void updateCosts(List<object> costs) {
            // Only the first cost entry is displayed, and it alone sets mIsRubyTransaction.
            CostGVO cost = (CostGVO) costs[0];
            mView.costIcon.setIcon(cost.name.camelCaseToLowerCase());

            if (cost.type == CostType.HARDCURRENCY.ordinal) {
                mIsRubyTransaction = true;
                // Hard-currency amounts go through setDoubleText; every other type goes through
                // setCostText with its type.
                mView.costLabel.setDoubleText(cost.amount);
            }
            else {
                mIsRubyTransaction = false;
                mView.costLabel.setCostText(cost.amount, cost.type);
            }
            setAffordanceLabelColor(mView.costLabel, Color.white, Color.red);
        }

        private void setAffordanceLabelColor(UILabel uiLabel, Color normal, Color blocked) {
            uiLabel.color = mIsAffordAble ? normal : blocked;
        }

        /// <summary>
        /// Levels decide the buy root, while affordability only colours labels and steers buy. The
        /// intermediate level is checked first, and playerLevel only when no intermediate level is
        /// set. Affordability is always recomputed, even for items that aren't available.
        /// </summary>
        private bool checkBuyButton() {
            bool available = true;

            // IntermediateLevel
            if (!string.IsNullOrEmpty(description.intermediateLevel)) {
                var achievementData = com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, description.intermediateLevel);
                // The requirement counts as met once achievement data with that name exists;
                // without it the item is unavailable.
                if (achievementData == null) {
                    IntermediateDefinitionVO intermediateDef = GameSettingsVO.getIntermediateDefinition(description.intermediateLevel);

                    if (intermediateDef != null) {
                        string civLevelString = string.Empty;

                        // baseCivLevel 1 to 4 map to these names; any other value leaves an empty
                        // name in the text.
                        if (intermediateDef.baseCivLevel == 1) {
                            civLevelString = "Peasant";
                        }
                        else if (intermediateDef.baseCivLevel == 2) {
                            civLevelString = "Citizen";
                        }
                        else if (intermediateDef.baseCivLevel == 3) {
                            civLevelString = "Patrician";
                        }
                        else if (intermediateDef.baseCivLevel == 4) {
                            civLevelString = "Noblemen";
                        }

                        mView.descriptionLabel.setLocalizedLabelText(NEEDEDINTERMEDIATELEVEL, new Array(intermediateDef.amount, civLevelString));
                    }
                    else {
                        // With no intermediate definition, the key is built as the level name plus
                        // "Needed".
                        mView.descriptionLabel.setLocalizedLabelText(description.intermediateLevel + "Needed");
                    }
                    available = false;
                }
            }
            else if (description.playerLevel > 0) {
                // E.g. player level 7 and playerLevel 10: the label asks for PlayerLevel10 and the
                // buy root is hidden.
                if (com.alvoria.anno.@global.ui.mPlayerVO.level < description.playerLevel) {
                    mView.descriptionLabel.setLocalizedLabelText(NEEDEDPLAYERLEVEL, new Array(string.Format(PLAYERLEVEL, description.playerLevel)));
                    available = false;
                }
            }

            mIsAffordAble = CostUtil.updateAffordabillity(description.cost, shopProxy.shopContent.goodsContainerVO, com.alvoria.anno.@global.ui.mPlayerVO);
            // Red when the costs can't be paid, black otherwise; this overwrites the colour of any
            // requirement text written above.
            setAffordanceLabelColor(mView.descriptionLabel, Color.black, Color.red);

            mView.buyRoot.SetActive(available);
            return available;
        }
    }

    /// <summary>
    /// Real-money packs show no availability check or affordability colouring; the buy root is
    /// always visible.
    /// </summary>
    private class ShopIAPItemView : ShopItemBaseView {
        private const string IAP_DISABLED_MESSAGE_TITLE = "IAP_DISABLED_BY_DEVICE_TITLE";
        private const string IAP_DISABLED_MESSAGE_TEXT = "IAP_DISABLED_BY_DEVICE_TEXT";

        public ShopIAPItemView(ShopItemView view) : base(view) {
        }

        public override void setup() {
            // The name is shown as is, not localized, and the description label shows the hardCash
            // amount.
            mView.nameLabel.text = description.name;

            setIcons(StringUtil.camelCaseToLowerCase(description.iconName));

            setTintColors();            

            mView.limit.setText(description);

            mView.buyRoot.SetActive(true);
            mView.descriptionLabel.text = description.hardCash.toString();
            mView.descriptionLabel.color = Color.black;

            mView.costLabel.color = Color.white;
            // The price comes preformatted from description.formattedPrice, next to the realmoney
            // icon.
            mView.costIcon.setIcon("realmoney");
            mView.costLabel.text = description.formattedPrice;
        }

        private void setTintColors() {
            Color fn = mView.mHeaderBackgroundTints[description.quality.ordinal];
            foreach (UISpriteBase sprite in mView.tintObjects) {
                sprite.color = fn;
            }
        }

        public override void buy() {
            // The purchase itself is left to whoever handles the notification; here it only checks
            // that the device allows paying.
            if (RalroTix.InAppPurchase.ShopBinding.canPay()) {
                ApplicationFacade.sendNotification("IN_APP_PURCHASE_REQUEST", description);
            }
            else {
                iapDisabledMsg();
            }
        }

        private static void iapDisabledMsg() {
            AlertScreenOkData alertData = new AlertScreenOkData(IAP_DISABLED_MESSAGE_TITLE.asLocalizedLabel(), IAP_DISABLED_MESSAGE_TEXT.asLocalizedLabel(), AlertBaseMediator.ok);
            RalroTix.Gui.UiView._ALERT_SCREEN_OK.requestShow(alertData);
        }

        /// <summary>
        /// Left empty: an IAP row changes only through update.
        /// </summary>
        public override void refresh() {
        }
    }
}
