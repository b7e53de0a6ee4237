/*
 * Requests the logo view and signals CONTINUE when the static LogoView.onEnded event fires.
 */
using RalroTix.FSM;
using AOT.Gui;

namespace AOT.Commands
{
    public class ShowLogo : IState
    {
        private IFSM mFsm;

        public ShowLogo()
        {
        }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;

            // onEnded signals whichever FSM the most recent enter stored in mFsm.
            LogoView.onEnded += onEnded;
            
            UiViewExtensions.requestShow(UiState.LOGO_VIEW);
        }

        private void onEnded()
        {
            mFsm.signal(TransitionSignal.CONTINUE);
        }

        public void exit()
        {
        }

        public string name()
        {
            return "ShowLogo";
        }
    }
}
