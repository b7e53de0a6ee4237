/*
 * Sealed subclass whose constructor sets islandId and entityId, which default to -1 and 0.
 */
namespace com.alvoria.anno.quest
{
    public sealed class QuestObjectSelectionVO : BaseQuestObjectSelectionVO
    {
        public QuestObjectSelectionVO(int _islandId = -1, int _entityId = 0)
        {
            islandId = _islandId;
            entityId = _entityId;
        }
    }
}
