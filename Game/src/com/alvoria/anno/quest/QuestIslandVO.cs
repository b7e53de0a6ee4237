/*
 * Sealed class declaring no members beyond those of BaseQuestIslandVO.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestIslandVO : BaseQuestIslandVO
    {
    }
}
