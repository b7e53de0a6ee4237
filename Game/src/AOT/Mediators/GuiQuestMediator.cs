using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using PureMVC.Interfaces;
using RalroTix.Gui;

namespace AOT.Mediators
{
    /// <summary>
    /// The quest interface's place in the facade: a quest that asks to be opened (a new quest with
    /// a popup, a reward to collect, a quest ship clicked) comes up on the quest screen.
    /// </summary>
    public class GuiQuestMediator : BaseMediator
    {
        public const string NAME = "GuiQuestMediator";

        public GuiQuestMediator()
            : base(ApplicationFacade.VIEW_QUEST_OPENER)
        {
            name = NAME;
        }

        /// <summary>
        /// The body is the quest's entity number; a quest the proxy does not hold opens nothing.
        /// </summary>
        public override void handleNotification(INotification n)
        {
            QuestGVO quest = QuestSystemProxy.getInstance().findQuest((int)n.body);
            if (quest != null)
            {
                UiView.QUEST.requestShow(quest);
            }
        }
    }
}
