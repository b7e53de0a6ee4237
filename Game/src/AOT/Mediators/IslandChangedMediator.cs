/*
 * Runs the white fade around island changes. SWITCH_ISLAND fades out with the loading message.
 * ANNO_GET_ZONE fades out and passes a callback that fires Globals.islandChanged. ISLAND_LOADED
 * finishes the transition with 0.5 as its argument.
 */
using com.alvoria.anno.gui;
using RalroTix;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    public class IslandChangedMediator : BaseMediator
    {
        public new const string NAME = "IslandChangedMediator";

        public IslandChangedMediator() : base(ApplicationFacade.SWITCH_ISLAND, ApplicationFacade.ANNO_GET_ZONE, ApplicationFacade.ISLAND_LOADED)
        {
            name = NAME;
        }

        /// <summary>
        /// A single cached delegate, so every ANNO_GET_ZONE hands the same callback to the fade.
        /// </summary>
        private static readonly System.Action FIRE_ISLAND_CHANGED = () => { Globals.islandChanged.fire(); };

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case ApplicationFacade.SWITCH_ISLAND:
                    handleSwitchIsland();
                    break;

                case ApplicationFacade.ANNO_GET_ZONE:
                    handleInitIslandBegin();
                    break;

                case ApplicationFacade.ISLAND_LOADED:
                    handleIslandLoaded();
                    break;
            }
        }

        private static void handleSwitchIsland()
        {
            FadeInOut.beginWhiteOut(null, ApplicationFacade.MSG_LOADING);
        }

        private static void handleInitIslandBegin()
        {
            FadeInOut.beginWhiteOut(FIRE_ISLAND_CHANGED);
        }

        private static void handleIslandLoaded()
        {
            FadeInOut.finishTransition(0.5f);
        }
    }
}
