/*
 * Shows or hides the options button by expanding or collapsing its expander.
 */
using RalroTix.Gui;
using UnityEngine;

public class OptionsButtonView : UiAnchorViewBehaviour {

    public ExpanderCollapser expander;

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();        
    }	
}
