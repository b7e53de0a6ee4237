/*
 * String names for commands that reposition or close the dynamic advisor.
 */
namespace com.alvoria.anno.gui
{
    public class AdvisorCommand
    {
        public const string REPOSITION_DYNAMIC_ADVISOR = "REPOSITION_DYNAMIC_ADVISOR";
        public const string CLOSE_DYNAMIC_ADVISOR_FOR_CURRENT_QUEST = "CLOSE_DYNAMIC_ADVISOR_FOR_CURRENT_QUEST";

        public AdvisorCommand()
        {
        }
    }
}
