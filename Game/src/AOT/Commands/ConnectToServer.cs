/*
 * Startup state that prepares server contact instead of opening a connection. Without account
 * auth, it writes connection parameters from Definitions into globals. It starts the heartbeat
 * when the preloader enables it, then succeeds. An exception is kept for getErrorMessage, and it
 * leads to FAIL only when alerts are shown.
 */
using System;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using com.alvoria.anno.communication;
using RalroTix.FSM;
using RalroTix.Resources;
using RalroTix.Network;

using com.alvoria.anno.preloader;

namespace AOT.Commands
{
    public class ConnectToServer : IState
    {
    	public static System.Exception exception;
		/// <summary>
		/// context reads through this field, so it must be set before context is used.
		/// </summary>
		public static Communicator communicator;
		
		public static CommunicationContext context { get { return communicator.context; } }

        public void enter(IFSM fsm, object obj)
        {
            try
            {
				if (!Definitions.instance.annoAuthMethod.usesAccount()) {
					ConnectionParameters.createFromDefinitions().setGlobals();
				}

                if (CustomPreloader.USE_BIG_BROTHER) {
                    Heartbeat.start(CustomPreloader.BIG_BROTHER_URL);
                }
                // Reached only if the setup above did not throw.
                fsm.signal(TransitionSignal.SUCCESS);   // No Fail mechanism, just go on
            }
			catch (System.Exception ex)
            {
				exception = ex;
				// Without alerts, a failure still counts as SUCCESS, so startup goes on.
				fsm.signal(Globals.showAlert ?
					TransitionSignal.FAIL :
					TransitionSignal.SUCCESS);   // No Fail mechanism, just go on
            }
        }

        public void exit() { }

        public string name() { return "Connect To Server"; }

        public static string getErrorMessage()
        {
			// Gives "UNKNOWN ERROR" when no exception has been stored.
			return exception != null ? exception.Message : "UNKNOWN ERROR"; 
        }
    }
}
