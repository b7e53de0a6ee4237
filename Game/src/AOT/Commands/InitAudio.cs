/*
 * Applies saved sound options: each category's volume is 1 when enabled and 0 when not. Background
 * music starts only if music is on, and the state always succeeds.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using com.alvoria.anno.communication;
using com.alvoria.anno.gui;
using RalroTix.FSM;
using RalroTix.Resources;
using AOT.SaveSystem;

namespace AOT.Commands
{
    public class InitAudio : GcState, IState
    {
        public void enter(IFSM fsm, object obj)
        {
            SaveSystemProxy saveSystemProxy = ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");

			AudioController.SetCategoryVolume("SFX", saveSystemProxy.options.playSound ? 1f : 0f);
			AudioController.SetCategoryVolume("Music", saveSystemProxy.options.playMusic ? 1f : 0f);

			if (saveSystemProxy.options.playMusic)
				AudioController.PlayMusic("backgroundMusic");

			fsm.signal(TransitionSignal.SUCCESS);
        }

        public string name() { return "InitAudio"; }
    }
}
