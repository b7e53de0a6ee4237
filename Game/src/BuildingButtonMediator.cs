/*
 * Shows and hides the building button view. On show it waits one frame and checks the active
 * highlight. If the highlight targets this button while the building list is open, it stops the
 * "BuildButton" highlight and sends "HIGHLIGHT_NEXT" with the chain so the tutorial moves on.
 */
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui;
using AOT.Gui;
using AOT.Mediators;
using RalroTix.Gui;

public class BuildingButtonMediator : UiMediator
{
    public new const string NAME = "BuildingButtonMediator";

    public BuildingButtonMediator()
        : base(NAME)
    {
    }

    protected BuildingButtonView view
    {
        get { return viewComponent as BuildingButtonView; }
    }

    protected override void handleUiNotification(UiNotification n)
    {
        switch (n.type) {
            case UiNotification.Type.SHOW:
                view.show();
                // Deferred to the next frame and run only when a highlight is active, so the
                // building list state is checked after this frame's updates.
                HighlightLookup.execNextFrameForActiveHighlight(tryAdvanceHighlight);
                break;

            case UiNotification.Type.HIDE:
                view.hide();
                break;
        }
    }

    private void tryAdvanceHighlight(HighlightChain chain, HighlightItem item)
    {
        if (shallAdvanceHighlight(item)) {
            UiHighlight.stop(view, "BuildButton");
            sendNotification("HIGHLIGHT_NEXT", chain);
        }
    }

    /// <summary>
    /// Both conditions are required. The highlight item must name this mediator, and the building
    /// list must already be shown.
    /// </summary>
    private static bool shallAdvanceHighlight(HighlightItem item)
    {
        return item.isForMediator(NAME) && UiView.BuildingList.isShown();
    }
}
