using AOT.Gui;
using RalroTix.Gui;
using RalroTix.FSM;
using com.alvoria.anno.gui;
using AOT.SaveSystem;

namespace AOT.Commands
{
    /// <summary>
    /// Hides the progress dialog and shows the main menu, plus the top play view once first contact
    /// is done; before that, first contact.
    /// </summary>
    public class ShowWaiting : AnonymousAutoTransitState
    {
        public ShowWaiting() : base("ShowWaiting", onEnter)
        {
        }

        private static void onEnter(IFSM fsm)
        {
            ProgressUtil.hideProgressDialog();

            UiViewExtensions.requestShow(UiState.MAIN_MENU_VIEW);
            SaveSystemProxy saveSystemProxy = ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
            // Needs SaveSystemProxy to be registered and playerData to be loaded already.
            if (saveSystemProxy.playerData.finishedFirstContact)
            {
                UiViewExtensions.requestShow(UiState.TOP_PLAY_VIEW);
            }
            else
            {
                UiViewExtensions.requestShow(UiView.FIRST_CONTACT);
            }
        }
    }
}
