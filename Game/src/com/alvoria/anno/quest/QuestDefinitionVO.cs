/*
 * Empty subclass of BaseQuestDefinitionVO, marked FluorineFx AMF3 IExternalizable.
 */
namespace com.alvoria.anno.quest
{
    using FluorineFx.AMF3;

    public class QuestDefinitionVO : BaseQuestDefinitionVO, IExternalizable
    {
        public QuestDefinitionVO()
        {
        }
    }
}
