/*
 * Startup state that loads the savegame from the device slot, sends SAVEGAME_READY and signals
 * SUCCESS. onSavegameSelected loads another slot with the proxy and FSM kept from enter, so enter
 * must run first. Each load signals SUCCESS again.
 */
using PureMVC.Interfaces;

using RalroTix.FSM;
using RalroTix.Alert;
using RalroTix.Resources;

using AOT.Account;
using AOT.SaveSystem;
using com.alvoria.anno.gui;

namespace AOT.Commands
{
    public class LoadSavegame : IState
    {
        private SaveSystemProxy mProxy;
        private IFSM mFsm;

		public void onSavegameSelected(SaveSystemProxy.SaveSlot slot)
		{
			// Uses the fields that enter stored.
			loadSlot(mFsm, mProxy, slot);
		}
		
		public void enter(IFSM fsm, object obj)
		{
			mProxy = ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
			mFsm = fsm;

			loadSlot(fsm, mProxy, SaveSystemProxy.SaveSlot.DEVICE);
		}

		private static void loadSlot(IFSM fsm, SaveSystemProxy proxy, SaveSystemProxy.SaveSlot deviceSlot) {
			proxy.load(deviceSlot);
			// SAVEGAME_READY goes out after load returns and before the FSM moves on.
			ApplicationFacade.sendNotification("SAVEGAME_READY");
			fsm.signal(TransitionSignal.SUCCESS);
		}

        public void exit()
        {
        }

        public string name()
        {
            return "LoadSavegame";
        }
    }

}
