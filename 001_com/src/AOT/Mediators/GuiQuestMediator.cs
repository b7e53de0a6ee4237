namespace AOT.Mediators
{
    /// <summary>
    /// The quest interface's place in the facade; the quest screens have mediators of their own,
    /// so it hears no notification.
    /// </summary>
    public class GuiQuestMediator : BaseMediator
    {
        public const string NAME = "GuiQuestMediator";

        public GuiQuestMediator()
        {
            name = NAME;
        }
    }
}
