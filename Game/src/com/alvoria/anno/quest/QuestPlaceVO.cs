/*
 * Sealed class declaring no members beyond those of BaseQuestPlaceVO.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestPlaceVO : BaseQuestPlaceVO
    {
    }
}
