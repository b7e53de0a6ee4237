/*
 * Shows a server error alert with the message from ConnectToServer.getErrorMessage. "Quit" ends
 * the application, and any other button signals CONTINUE.
 */
using RalroTix.FSM;
using System;
using UnityEngine;
using RalroTix.Logging;

namespace AOT.Commands
{
    public class ShowServerAlert : BaseAlertState, IState
    {
        private IFSM mFsm;
        public ShowServerAlert()
        {
        }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;

            // The button labels passed here are the strings that clickedAlertButton compares
            // against.
            showAlert("SERVER ERROR", String.Format("Exception - {0}", ConnectToServer.getErrorMessage()), "Continue", "Quit");
        }

        protected override void clickedAlertButton(string s)
        {
            // The match is on the exact label text, so renaming the "Quit" button in enter means
            // changing this check too.
            if (s == "Quit")
            {
                Log.xinfo("FSM", "ShowServerAlert.quitApplication()");
                Application.Quit();
            }
            else
            {
                mFsm.signal(TransitionSignal.CONTINUE);
            }
        }

        public string name()
        {
            return "ShowServerAlert";
        }

        void RalroTix.FSM.IState.exit()
        {
            this.exit();
        }
    }
}
