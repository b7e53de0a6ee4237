/*
 * Sealed class declaring no members beyond those of BaseQuestIslandGroupDefinitionVO.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestIslandGroupDefinitionVO : BaseQuestIslandGroupDefinitionVO
    {
    }
}
