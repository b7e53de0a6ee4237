/*
 * Subclass of BasePoolDefinitionVO with only an empty constructor.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public class PoolDefinitionVO : BasePoolDefinitionVO
    {
        public PoolDefinitionVO()
        {
        }
    }
}
