/*
 * Auto-transit state named "UiInit". Its enter action calls init on the global ui object.
 */
using AOT.Gui;
using com.alvoria.anno.gui;
using RalroTix.FSM;

namespace AOT.Commands
{
    class UiInit : AnonymousAutoTransitState
    {
        public UiInit() : base("UiInit", onEnter)
        {
        }
        
        private static void  onEnter(IFSM fsm)
        {
            com.alvoria.anno.global.ui.init();
        }
    }
}
