/*
 * Sealed subclass of BaseQuestLocationInfoVO with only an empty constructor.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestLocationInfoVO : BaseQuestLocationInfoVO
    {
        public QuestLocationInfoVO()
        {
        }
    }
}
