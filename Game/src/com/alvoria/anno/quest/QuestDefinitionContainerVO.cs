/*
 * Subclass of BaseQuestDefinitionContainerVO with only an empty constructor.
 */
namespace com.alvoria.anno.quest
{
    public class QuestDefinitionContainerVO : BaseQuestDefinitionContainerVO
    {
        public QuestDefinitionContainerVO()
        {
        }
    }
}
