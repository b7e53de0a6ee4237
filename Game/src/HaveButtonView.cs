using RalroTix.Gui;
using RalroTix.Ui;

using AOT.Gui;
using AOT.Views;
using AOT.Views.Util;


/// <summary>
/// Quest button that opens or closes the quest reward view and exposes its highlight for tutorial
/// pointers.
/// </summary>
public class HaveButtonView : UiAnchorViewBehaviour, IUiHighlight
{
	public ExpanderCollapser expander;
	public RalroTix.Ui.UiHighlight highlight;

    public RalroTix.Ui.UiHighlight uiHighlight { 
		get { 
			return highlight; 
		}            
	}

	//gets called when window is shown
	public override void show()
	{
		expander.expand();
	}

	//gets called when window is hiding
	public override void hide()
	{
		expander.collapse();
	}

	public void onButtonClick()
	{
		// Toggle, so a second click closes the reward view.
		UiView.QUEST_REWARD.requestToggle();
	}
}
