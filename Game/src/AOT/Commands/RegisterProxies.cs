/*
 * Registers the game's PureMVC proxies and one command on the ApplicationFacade as an FSM state,
 * then signals CONTINUE before enter returns. Registration starts with beginRegistrationRecording,
 * and Teardown later calls removeRecordedRegistrations on the same facade instance. The proxies
 * are registered in a fixed list, so the order of that list matters for proxies that depend on
 * others. exit and the constructor do nothing, so the state keeps no data between runs.
 */
using RalroTix.FSM;
using com.alvoria.anno.gui;
using AOT.Gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.controller;
using com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model;
using com.alvoria.anno.gui.fullscreenPanel.levelUp.model;
using PureMVC.Interfaces;

namespace AOT.Commands
{
    public class RegisterProxies : IState
    {
        public RegisterProxies()
        {
        }

        public void enter(IFSM fsm, object obj)
        {
            ApplicationFacade facade = ApplicationFacade.instance as ApplicationFacade;
            // Called before the first registerProxy so that every registration in this method
            // comes after recording has begun.
            facade.beginRegistrationRecording();
            facade.registerProxy(new ZoneProxy());
            facade.registerProxy(new ShopProxy());
            facade.registerProxy(new QuestSystemProxy());
            facade.registerProxy(new NotificationProxy());
            facade.registerProxy(new AvatarProxy());
            facade.registerProxy(new SectorProxy());
            facade.registerProxy(new ShipProxy());
            facade.registerProxy(new MailProxy());
            facade.registerProxy(new FriendsListProxy());
            facade.registerProxy(new DynamicAdvisorProxy());
            facade.registerProxy(new TradeProxy());
            facade.registerProxy(new OptionsProxy());
            facade.registerProxy(new GuildProxy());
            facade.registerProxy(new GoodsProxy());
            facade.registerProxy(new ShipConstructionProxy());
            facade.registerProxy(new ExpandingInterfaceProxy());
            facade.registerProxy(new BuildMenuProxy());
            facade.registerProxy(new TechTreeProxy());
            facade.registerProxy(new GenericCurrencyProxy());
            facade.registerProxy(new ResidenceProxy());
            facade.registerProxy(new LevelUpPanelProxy(null, null));
            facade.registerProxy(new ItemProductionProxy()); // Needs to be registered after some other dependant proxies
            facade.registerProxy(new MonumentProxy(null, null));
            facade.registerProxy(new StatisticProxy());

            // Maps the "sectorInitProxy" notification name to InitSectorProxyCommand. It is
            // registered only after all the proxies above.
            facade.registerCommand("sectorInitProxy", typeof(InitSectorProxyCommand));

            // The transition happens inside enter, with no waiting for user input or callbacks.
            fsm.signal(TransitionSignal.CONTINUE);
        }

        public void exit()
        {
        }

        public string name()
        {
            return "RegisterProxies";
        }
    }
}
