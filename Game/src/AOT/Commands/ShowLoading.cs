/*
 * Auto-transit state named "ShowLoading". Its enter action force-shows the loading labels view.
 */
using RalroTix.FSM;
using AOT.Gui;

namespace AOT.Commands
{
    public class ShowLoading : AnonymousAutoTransitState
    {
        public ShowLoading() : base("ShowLoading", onEnter)
        {
        }

        private static void onEnter(IFSM fsm)
        {
            UiViewExtensions.forceShow(UiState.LOADING_LABELS);
        }
    }
}
