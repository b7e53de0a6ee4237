/*
 * Startup state that starts resource setup, with or without asset bundles, and waits for its
 * callback. The callback sets the static isFinished flag, frees memory, sends
 * RESOURCES_ALL_AVAILABLE and signals SUCCESS.
 */
using System;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using com.alvoria.anno;
using com.alvoria.anno.gui;
using RalroTix.FSM;
using RalroTix.Resources;
using RalroTix;

namespace AOT.Commands
{
    public class InitializeResource : GcState, IState
    {
		/// <summary>
		/// Static so other code can check it; each enter clears it again.
		/// </summary>
		public static bool isFinished = false;
		private readonly bool mUseAssetBundles;
		private IFSM mFsm;

		public InitializeResource(bool useAssetBundles)
		{
			mUseAssetBundles = useAssetBundles;
		}

        public void enter(IFSM fsm, object obj)
		{
			isFinished = false;

			mFsm = fsm;

			// finished runs when resource setup calls back, and mFsm is set before this call.
			ResourceBehaviour.instance.initialize(finished, mUseAssetBundles);
        }

		public string name()
		{
			return "InitializeResource";
		}

		void finished()
		{
            isFinished = true;
            // Memory is freed before others are told resources are ready.
            Memory.freeUp();
            ApplicationFacade.sendNotification("RESOURCES_ALL_AVAILABLE");
			mFsm.signal(TransitionSignal.SUCCESS);
		}
    }
}
