/*
 * Shows a debug alert when Globals.showAlert is set, then moves the FSM on once its Confirm button
 * is clicked. The alert lists the platform, the device generation, the client-only definitions and
 * the current language.
 */
using RalroTix.FSM;
using RalroTix.Device;
using RalroTix.Localization;
using RalroTix.Resources;

namespace AOT.Commands
{
    public class ShowDebugAlert : BaseAlertState, IState
    {
        private IFSM mFsm;

        public ShowDebugAlert()
        {
        }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;

            // When showAlert is false, nothing is shown and this state sends no signal.
            if (Globals.showAlert)
            {
                string info = Definitions.instance.getClientOnlyDefinitions();
                string lang = LocalizationBinding.getCurrentLanguage();
                // The message has the form "<platform>_DEV: <generation>", then the definitions
                // text on the next line and the language on the line after.
                showAlert("AOT_DEBUG", string.Format("{0}_DEV: {1}\n{2}\n{3}", DeviceInformation.getPlatform(), DeviceGeneration.getGeneration(), info, lang), "Confirm");
            }
        }

        protected override void clickedAlertButton(string obj)
        {
            mFsm.signal(TransitionSignal.CONTINUE);
        }

        public string name()
        {
            return "ShowDebugAlert";
        }

        /// <summary>
        /// Explicit IState.exit that forwards to the exit this class inherits.
        /// </summary>
        void RalroTix.FSM.IState.exit()
        {
            this.exit();
        }
    }
}
