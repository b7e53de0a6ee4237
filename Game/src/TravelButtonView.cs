using RalroTix.Gui;

using AOT.Gui;
using RalroTix.Ui;

/// <summary>
/// The HUD's travel button (ToggleTrading): opens or closes the island screen, from which the
/// player travels to another island; the tutorial highlights it (clickTravelButton).
/// </summary>
public class TravelButtonView : UiAnchorViewBehaviour, IUiHighlight
{
	public ExpanderCollapser expander;
	public RalroTix.Ui.UiHighlight highlight;

	public RalroTix.Ui.UiHighlight uiHighlight { get { return highlight; } }

	public override void show()
	{
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}

	public void onButtonClick()
	{
		UiView.IslandScreen.requestToggle(null);
	}
}
