/*
 * Hides the progress dialog, sends the "Startup" notification through the facade and signals
 * CONTINUE, all synchronously in enter.
 */
using RalroTix.FSM;
using com.alvoria.anno.gui;

namespace AOT.Commands
{
    class Startup : IState
    {
        private IFSM mFsm;

        public Startup()
        {
        }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;

            // The dialog is hidden before the notification, so any handlers reacting to "Startup"
            // run with it already closed.
            ProgressUtil.hideProgressDialog();

            // Start registration and service providing processes
            ApplicationFacade.sendNotification("Startup");
            
            // The FSM moves on right after the notification has been dispatched.
            mFsm.signal(TransitionSignal.CONTINUE);
        }
        
        private void onFreeUpFinished()
        {
            // Start registration and service providing processes
            ApplicationFacade.sendNotification("Startup");

            mFsm.signal(TransitionSignal.CONTINUE);
        }

        public void exit()
        {
        }

        public string name()
        {
            return "Startup";
        }
    }
}
