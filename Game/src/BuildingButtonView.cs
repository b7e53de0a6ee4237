using RalroTix.Gui;
using RalroTix.Ui;
using RalroTix.Util;

using AOT;
using AOT.Gui;

using UnityEngine;

public class BuildingButtonView : UiAnchorViewBehaviour, IUiHighlight
{
    #region Inspector properties
    public ExpanderCollapser expander;

    public RalroTix.Ui.UiHighlight highlight;
    #endregion

    #region IUiHighlight implementation
    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get { return highlight; }
    }
    #endregion

    #region IUiView implementation
    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }
    #endregion

    #region On-Events
    /// <summary>
    /// Toggles the building list on each click (no screen is registered as the minimap; the
    /// button's mediator and the list's highlight expect the list); null is passed as the request
    /// argument.
    /// </summary>
    public void onButtonClick()
    {
        UiView.BuildingList.requestToggle(null);
    }

    #endregion
}
