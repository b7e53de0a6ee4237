/*
 * Builds and starts the boot state machine. The optional debug alert leads into the internet
 * check; a failed check shows an error and retries. The chain then runs logo, loading screen,
 * resources, atlases, localization, resource reload and social setup, ending in Startup. A failed
 * social setup shows an error and still goes on to Startup. Every link moves on SUCCESS except the
 * two FAIL branches.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using RalroTix;
using RalroTix.FSM;

namespace AOT.Commands
{
    public class InitializeCommand : SimpleCommand
    {
        private FSM mFsm;

        public override void execute(INotification notification)
        {
            mFsm = new FSM();

            // The body must be a boxed bool, or the unboxing cast throws.
            bool useAssetBundles = (bool) notification.body;

			CheckInternet checkInternet = new CheckInternet();
			ShowLogo showLogo = new ShowLogo();
			ShowLoading showLoading = new ShowLoading();
			InitializeResource initResource = new InitializeResource(useAssetBundles);
			InitializeAtlas initAtlas = new InitializeAtlas();
			InitializeLocalization initLocalization = new InitializeLocalization();
			ReloadLoadingResource reloadResources = new ReloadLoadingResource();
			SocialInitialize socialInitialize = new SocialInitialize();
			ShowError showCheckInternetError = new ShowError(showOkButton: true);
			ShowError showSocialInitializeError = new ShowError(showOkButton: true);
			Startup startup = new Startup();

			IState State_After_Startup_Check;

			// The debug alert comes first only when alerts are shown; otherwise the internet check
			// is the entry state.
			if (Globals.showAlert) {
				ShowDebugAlert showDebugAlert = new ShowDebugAlert();
				State_After_Startup_Check = showDebugAlert;
				mFsm.addTransition(showDebugAlert, checkInternet, TransitionSignal.SUCCESS);
			} else {
				State_After_Startup_Check = checkInternet;
			}

			mFsm.addTransition(checkInternet, showLogo, TransitionSignal.SUCCESS);

			// Go to error popup on failure and retry from the start on confirmation
			mFsm.addTransition(checkInternet, showCheckInternetError, TransitionSignal.FAIL);
			// Confirming the error returns to the check, which repeats until the internet is
			// available.
			mFsm.addTransition(showCheckInternetError, checkInternet, TransitionSignal.SUCCESS);

            // Show animated logo
			mFsm.addTransition(showLogo, showLoading, TransitionSignal.SUCCESS);

			mFsm.addTransition(showLoading, initResource, TransitionSignal.SUCCESS);

			// Load atlases, fonts, materials which are used globally for all layers.
			mFsm.addTransition(initResource, initAtlas, TransitionSignal.SUCCESS);

			// Sets language for all layers.
			mFsm.addTransition(initAtlas, initLocalization, TransitionSignal.SUCCESS);

			mFsm.addTransition(initLocalization, reloadResources, TransitionSignal.SUCCESS);

			mFsm.addTransition(reloadResources, socialInitialize, TransitionSignal.SUCCESS);
			mFsm.addTransition(socialInitialize, startup, TransitionSignal.SUCCESS);

			// Social setup failure does not stop boot: after the error popup, the machine goes to
			// Startup as on success.
			mFsm.addTransition(socialInitialize, showSocialInitializeError, TransitionSignal.FAIL);
			mFsm.addTransition(showSocialInitializeError, startup, TransitionSignal.SUCCESS);

			// Starts at whichever entry state was chosen above.
			mFsm.start(State_After_Startup_Check);
        }
    }
}
