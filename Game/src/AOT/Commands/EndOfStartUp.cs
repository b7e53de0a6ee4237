/*
 * Last startup state. It starts a white fade and, when the fade is done, enables input, updates
 * the heartbeat host, and announces that startup has finished. The next frame it completes the
 * loading progress and signals SUCCESS, so this state stays active for one extra frame.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using RalroTix;
using RalroTix.Alert;
using RalroTix.Localization;
using RalroTix.FSM;
using RalroTix.Network;

using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.go;
using com.alvoria.anno.serverstate;

namespace AOT.Commands
{
	public class EndOfStartUp : IState
	{
		IFSM mFsm;

		public string name()
		{
			return "EndOfStartUp";
		}

		public void exit()
		{
		}

		public void enter(IFSM fsm, object obj)
		{
			mFsm = fsm;
			// finishStartup runs as the fade's completion callback, not during enter.
			FadeInOut.beginWhiteOut(finishStartup, ApplicationFacade.MSG_LOADING);
		}

		void finishStartup()
		{
			finishStartup1 ();
			// The second half waits one frame after STARTUP_FINISHED listeners and finishedStartup
			// handlers have run.
			E.execNextFrame(finishStartup2);
		}

		void finishStartup1()
		{
			InputGameInterface.enablePicking = true;
			InputGameInterface.enableZoom = true;

			// Runs before STARTUP_FINISHED is sent.
			updateHeartbeat ();
			
			ApplicationFacade.sendNotification("STARTUP_FINISHED");
			
			Globals.finishedStartup.fire();

		}
		
		void finishStartup2()
		{
			InitZone.finishLoadingProgress();

			mFsm.signal(TransitionSignal.SUCCESS);
		}

		static void updateHeartbeat()
		{
			try {
				// Any exception here is swallowed, so a missing heartbeat never stops startup.
				Heartbeat.updateHost(@global.ui.mClientMessages.mLastResultServerName);
			} catch (System.Exception) {
				// No problems if Big Brother is not around.
			}
		}
	}
}
