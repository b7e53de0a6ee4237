/*
 * Sealed class declaring no members beyond those of BaseQuestLocationDefinitionVO.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestLocationDefinitionVO : BaseQuestLocationDefinitionVO
    {
    }
}
