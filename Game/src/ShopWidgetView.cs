/// <summary>
/// Shop entry widget. It shows a count of new items and expands or collapses with show and hide. A
/// click opens the shop screen as SHOP, and a click on the disabled variant shows the shop kill
/// switch error dialog.
/// </summary>
public class ShopWidgetView : UiAnchorViewBehaviour, RalroTix.Ui.IUiHighlight
{
    public UILabel newItemsLabel;
    public ExpanderCollapser expander;
    public RalroTix.Ui.UiHighlight highlight;

    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get
        {
            return highlight;
        }
    }

    public void setNewItems(int newItems)
    {
        NGUIUtil.setIntText(newItemsLabel, newItems);
    }

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }

    public void onShopClicked()
    {
        AOT.Gui.UiViewExtensions.requestShow(RalroTix.Gui.UiView.SHOP_SCREEN, ShopScreenView.Type.SHOP);
    }

    public void onDisabledShopClicked()
    {
        AOT.KillSwitches.showErrorDialog(AOT.KillSwitch.SHOP);
    }
}
