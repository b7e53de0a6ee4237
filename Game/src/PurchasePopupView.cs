/*
 * Shows a temporary popup for a generic message, a shop gain or a production item bought with
 * rubies. It switches to the child node for the message type and fills the title, text and icon
 * before expanding. Each show starts a timer that calls closePopup after hideTimeout seconds, and
 * hide cancels that timer.
 */
using System.Collections.Generic;
using AOT.Gui;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.itemproduction;
using com.alvoria.util;
using flash;
using RalroTix;
using RalroTix.Gui;
using UnityEngine;

public class PurchasePopupView : UiAnchorViewBehaviour
{
    /// <summary>
    /// Localization ids of the message templates that the localized item name is inserted into.
    /// </summary>
    private const string PRODUCTION_MESSAGE_LOCA_ID    = "PopupProductionMessage";
    private const string SHOP_MESSAGE_LOCA_ID          = "PopupShopMessage";
    public        ExpanderCollapser                    expander;
    public        UILabel                              genericTitle;
    public        float                                hideTimeout = 5.0f;
    public        IconHolder                           icon;
    private       MessageType                          mCurrentType;
    /// <summary>
    /// Indexed by MessageType value: node 0 for GENERIC, 1 for SHOP_ITEM, 2 for PROCUTION_ITEM.
    /// </summary>
    public        List<GameObject>                     messageTypeNodes = new List<GameObject>();
    public        UILabel                              text;

    public override void show()
    {
        expander.expand();
        setCloseTimeOutActive(true);
    }

    public override void hide()
    {
        setCloseTimeOutActive(false);
        expander.collapse();
    }

    private void setCloseTimeOutActive(bool enable)
    {
        // Cancelling first means a repeated show restarts the full timeout instead of stacking two
        // closes. Invoke finds the method by name, so closePopup must keep its name.
        CancelInvoke("closePopup");
        if (enable)
            Invoke("closePopup", hideTimeout);
    }

    public void closePopup()
    {
        hide();
    }

    private void openPopup()
    {
        show();
    }

    private void setMessageType(MessageType type)
    {
        mCurrentType = type;
        for (int i = 0; i < messageTypeNodes.Count; i++)
        {
            // Only the node whose index equals the enum value is active; any extra nodes stay off.
            messageTypeNodes[i].SetActive(i == (int) mCurrentType);
        }
    }

    public void onGenericMessage(GenericMessage message)
    {
        if (message == null)
            return;

        setMessageType(MessageType.GENERIC);
        genericTitle.text                             = message.title;
        text.text                                     = message.text;
        // An empty icon string hides the icon object instead of loading an icon.
        var showIcon                                  = message.icon.hasChars();
        icon.icon.SetActive(showIcon);
        if (showIcon)
            icon.setIcon(StringUtil.camelCaseToLowerCase(message.icon));
        
        openPopup();
    }

    public class GenericMessage
    {
        public string title;
        public string text;
        public string icon;
    }

    enum MessageType
    {
        GENERIC,
        SHOP_ITEM,
        PROCUTION_ITEM
    }

    public void onGainFromShop(ShopItemGVO shopItem)
    {
        if (shopItem == null)
            return;

        setMessageType(MessageType.SHOP_ITEM);
        openWithItemInfo(SHOP_MESSAGE_LOCA_ID, shopItem.name, shopItem.iconName);
    }

    public void onRubiesForItem(ProductionItemVO productionItem)
    {
        if (productionItem == null)
            return;

        setMessageType(MessageType.PROCUTION_ITEM);
        openWithItemInfo(PRODUCTION_MESSAGE_LOCA_ID, productionItem.name, productionItem.displayIcon);
    }

    private void openWithItemInfo(string textLocaId, string itemName, string iconName)
    {
        // The item name is localized from the ITL table and passed as the single argument of the
        // template text.
        var localizedItemName = locaManager.getText("ITL", itemName);
        text.setLocalizedLabelText(textLocaId, new Array(localizedItemName));
        icon.icon.SetActive(true);
        icon.setIcon(StringUtil.camelCaseToLowerCase(iconName));


        openPopup();
    }
}
