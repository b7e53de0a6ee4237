/*
 * Sealed subclass of BaseQuestSetUserFlags with only an empty constructor.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestSetUserFlags : BaseQuestSetUserFlags
    {
        public QuestSetUserFlags()
        {
        }
    }
}
