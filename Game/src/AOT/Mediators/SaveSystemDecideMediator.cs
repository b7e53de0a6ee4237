/*
 * Answers its one notification by filling the decider view with both slots' descriptions, setting
 * it up, attaching onSavegameSelected and asking for the save screen to be shown. The player's
 * pick then loads that slot and sends SAVEGAME_READY.
 */
using System.Collections.Generic;

using AOT.SaveSystem;
using AOT.Gui;
using PureMVC.Interfaces;
using RalroTix.Gui;

namespace AOT.Mediators
{
    /// <summary>
    /// Lets the player choose between the cloud's and the device's savegame when they differ, and
    /// loads the chosen one.
    /// </summary>
    public class SaveSystemDecideMediator : UiMediator
    {
        public const string NAME = "SaveSystemDecideMediator";

        public SaveSystemDecideMediator()
            : base(NAME, new List<string> { "SAVEGAME_IS_DIFFENT_IN_CLOUD" })
        {
        }

        private SaveSystemDeciderView view
        {
            get { return (SaveSystemDeciderView)viewComponent; }
        }

        private SaveSystemProxy saveSystemProxy
        {
            get { return (SaveSystemProxy)retrieveProxy(SaveSystemProxy.NAME); }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                // The literal must match the sent name character for character, spelling included.
                case "SAVEGAME_IS_DIFFENT_IN_CLOUD":
                    view.icloud = saveSystemProxy.getDescription(SaveSystemProxy.SaveSlot.CLOUD);
                    view.device = saveSystemProxy.getDescription(SaveSystemProxy.SaveSlot.DEVICE);
                    // Setup runs after both descriptions are set, so it sees the current pair.
                    view.setup();
                    // Plain assignment replaces any earlier callback, so repeated notifications
                    // never stack handlers.
                    view.savegameSelected = onSavegameSelected;
                    UiView.SaveSystem.requestShow();
                    break;
            }
        }

        private void onSavegameSelected(SaveSystemProxy.SaveSlot slot)
        {
            saveSystemProxy.load(slot);
            // Sent only after load returns; the chosen slot is not checked here.
            sendNotification("SAVEGAME_READY");
        }
    }
}
