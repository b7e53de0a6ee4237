/*
 * Shows the ErrorMsg passed in as obj on the OK alert screen, and signals CONTINUE when the
 * alert's callback fires. With showOkButton set to false, it also sends a notification asking the
 * screen to hide its OK button.
 */
using RalroTix.FSM;
using RalroTix.Error;
using AOT.Gui;
using com.alvoria.anno.gui;
using AOT.SaveSystem;

namespace AOT.Commands
{
    public class ShowError : IState
    {
        private readonly bool mShowOkButton;
        
        private IFSM mFsm;

        public ShowError(bool showOkButton = true)
        {
            this.mShowOkButton = showOkButton;
        }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;
            // obj must be an ErrorMsg. Any other type makes the cast throw InvalidCastException.
            ErrorMsg error = (ErrorMsg)obj;

            AlertScreenOkData data = new AlertScreenOkData( error, (s,go) => { onConfirmClicked(); });
            UiViewExtensions.requestShow(UiState.ALERT_OK_SCREEN, data);
            // The hide notification is sent after requestShow, so it is aimed at the alert that
            // was just requested.
            if (!mShowOkButton)
            {
                ApplicationFacade.sendNotification("HIDE_ALERT_SCREEN_OK_BUTTON");
            }
        }

        public void exit()
        {
        }

        public string name()
        {
            return "ShowError";
        }

        private void onConfirmClicked()
        {
            this.mFsm.signal(TransitionSignal.CONTINUE);
        }
    }
}
