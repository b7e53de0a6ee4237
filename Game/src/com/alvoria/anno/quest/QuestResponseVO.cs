/*
 * Empty subclass of BaseQuestResponseVO, marked FluorineFx AMF3 IExternalizable.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public class QuestResponseVO : BaseQuestResponseVO, IExternalizable
    {
        public QuestResponseVO()
        {
        }
    }
}
