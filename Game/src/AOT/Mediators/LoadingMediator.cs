/*
 * Drives the loading view. Teardown ends the fade transition and marks the island as not loaded,
 * and the welcome buttons are shown or hidden on request. UI show and hide requests toggle the
 * view, with audio muted for as long as it is visible.
 */
using System;
using PureMVC.Interfaces;
using AOT.Gui;
using RalroTix;

namespace AOT.Mediators
{

    public class LoadingMediator : UiMediator
    {
        #region [MEMBERS]
        public const string NAME = "LoadingMediator";
        #endregion

        public LoadingMediator()
            : base(NAME, new System.Collections.Generic.List<string>() {   "TEARDOWN",
                                                                                    "SHOW_WELCOME_BUTTONS", 
                                                                                    "HIDE_WELCOME_BUTTONS",
                                                                                    "ACCOUNT_RESPONSE_GUEST_PLAY"
        })
        {

        }

        private LoadingView view { get { return (LoadingView) viewComponent; } }

        public override void handleNotification(INotification n)
        {
            // Base handling runs before the switch. Notifications with no case here, such as the
            // guest play response, get only that base handling.
            base.handleNotification(n);

            switch (n.name)
            {
                case "TEARDOWN":
                    FadeInOut.finishTransition(0.0f);
                    Globals.isIslandLoaded = false;
                    break;

                case "SHOW_WELCOME_BUTTONS":
                    view.showWelcomeButtons();
                    break;

                case "HIDE_WELCOME_BUTTONS":
                    view.hideWelcomeButtons();
                    break;

                default:
                    break;
            }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
	                // Audio is muted before the view appears and unmuted only after it is hidden,
	                // so the mute covers the whole time the loading screen is on show.
	                sendNotification("MUTE_AUDIO", true);

                    this.view.show();
                    break;

                case UiNotification.Type.HIDE:
                    this.view.hide();

	                sendNotification("MUTE_AUDIO", false);
                    break;

                default:
                    break;
            }
        }
    }
}
