/*
 * Restart command. With FB auth and a deprecated revision, it shows a fatal error and stops.
 * Otherwise it marks the internet as available and runs loading, teardown and startup in sequence.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using RalroTix.FSM;

using com.alvoria.anno;
using RalroTix.Resources;
using RalroTix.Network;

namespace AOT.Commands
{
    class RestartCommand : SimpleCommand
    {
        public override void execute(INotification notification)
        {
			Definitions def = Definitions.instance;
			if (def.annoAuthMethod == AuthenticationMethod.FB &&
			    Revision.readFromUrl(def.annoAuthUrl, def.revision).isDeprecated()) {
				RalroTix.E.showFatalServerError(RalroTix.Error.ErrorCode.AUTH_OUTDATED);
				return;
			}

            bool deleteMapContext = false;
            // Only a bool body sets deleteMapContext; any other body leaves it false.
            if (notification.body is bool)
            {
                deleteMapContext = (bool)notification.body;
            }
            Internet.available = true;
			// Each step moves to the next on SUCCESS: loading screen, teardown with the chosen
			// flag, then Startup.
			var SeqFsm = new SequenceFSM(TransitionSignal.SUCCESS,
				new ShowLoading(),
				new Teardown(deleteMapContext),
				new Startup()
			);
			SeqFsm.startSequence();
        }
    }
}
