/*
 * Running quest pool that can find its parent pool by the parent name in its definition.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;

namespace com.alvoria.anno.quest
{
    public class RunningPoolVO : BaseRunningPoolVO, IExternalizable
    {
        public RunningPoolVO()
        {
        }

        /// <summary>
        /// Looks up the parent by name among the zone's QUEST_POOL components. Returns null when
        /// there is no definition, no parent name, or the component found is not a RunningPoolVO.
        /// </summary>
        public virtual RunningPoolVO getPoolParent()
        {
            ComponentVO parent = null;
            if (definition == null || definition.parent == null)
            {
                return null;
            }

            parent = @global.ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.QUEST_POOL, definition.parent);
            return parent as RunningPoolVO;
        }
    }
}
