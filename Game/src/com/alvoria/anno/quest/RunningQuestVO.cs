/*
 * Client view of a running quest that finds its static definition, trigger states and pool
 * hierarchy by asking the zone component controller with entity numbers from the base class.
 * getDefinition looks the definition up once and caches it in mDefinition, and the other queries
 * reach definition data through it. The remaining methods answer UI questions: whether the quest
 * shows in the quest list, whether an unsolved delivery trigger is open, and which quest owns the
 * enclosing pool.
 */
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.trigger;


namespace com.alvoria.anno.quest
{
	public class RunningQuestVO : BaseRunningQuestVO, IExternalizable
	{
		public QuestDefinitionVO mDefinition = null;
		
		public RunningQuestVO()
		{
		}

		public QuestDefinitionVO definition
		{
			get
			{
				return getDefinition();
			}
		}

		
		public virtual bool hasFlag(QuestUserFlags _flag)
		{
			// True when any bit of the flag's mask is set in userFlags, so userFlags 6 and bitmask
			// 4 give 4, which is true.
			return !(0 == (userFlags & _flag.bitmask));
		}
		
		
		public virtual bool isVisibleInQuestlist()
		{
			// Order matters: waiting for acceptance hides the quest even if its definition is
			// visible, while a popup reward window shows it even if the definition is not visible.
			if(mode == State.WAIT_FOR_USER_ACCEPT)
			{
				return false;
			}
			if(mode == State.SHOW_REWARDS_WINDOW && getDefinition().showRewardWindow == RewardWindowType.POPUP)
			{
				return true;
			}
			if(getDefinition().visible)
			{
				return true;
			}
			return false;
		}

		
		public virtual TriggerDefinitionVO getTriggerDefinition(int index)
		{
			return getDefinition().triggerDefs[index];
		}

		
		public virtual QuestDefinitionVO getDefinition()
		{
			// If the controller returns nothing of the container type, the as-cast gives null and
			// reading definition throws.
			if(mDefinition == null)
			{
				QuestDefinitionContainerVO container = @global.ui.mComponentController_Zone.getChild(ComponentTypes.QUEST_DEFINITION_CONTAINER, entityNr) as QuestDefinitionContainerVO;
				mDefinition = container.definition;
			}
			return mDefinition;
		}
		

		// some supporting methods for UI
		public virtual bool canSomethingBePayed()
		{
			// Only running quests count; the first unsolved trigger whose definition asks for
			// goods, coins or generic currency makes this true, and child components that are not
			// running triggers are skipped.
			if(mode != State.RUNNING) {
				return false;
			}
			Vector<ComponentVO> triggerComps = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.TRIGGER, entityNr);
			foreach(ComponentVO comp in triggerComps) {
				RunningTriggerVO rtrigger = comp as RunningTriggerVO;
				if(rtrigger == null) {
					continue;
				}
				if(rtrigger.solved) {
					continue;
				}
				TriggerDefinitionVO tdef = getTriggerDefinition(rtrigger.index);
				if(tdef == null) {
					continue;
				}
				if(tdef.type == com.alvoria.anno.trigger.TriggerType.DELIVER_GOODS || tdef.type == com.alvoria.anno.trigger.TriggerType.DELIVER_COINS || tdef.type == com.alvoria.anno.trigger.TriggerType.DELIVER_GENERIC_CURRENCY)
				{
					return true;
				}
			}
			return false;
		}
		
		
		public virtual RunningQuestVO getQuestParent()
		{
			// Walks from the quest to its pool by parentEntityNr, then to the pool's parent, then
			// to the quest component on that parent's entity, returning null where a step is
			// missing.
			RunningPoolVO pool;
			RunningPoolVO poolparent;
			pool = getPool();
			if(pool == null)
			{
				return null;
			}
			poolparent = pool.getPoolParent();
			if(poolparent == null)
			{
				return null;
			}
			return @global.ui.mComponentController_Zone.getChild(ComponentTypes.QUEST, poolparent.entityNr) as RunningQuestVO;
		}
		

		public virtual RunningPoolVO getPool()
		{
			RunningPoolVO pool;
			pool = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(parentEntityNr) as RunningPoolVO;
			return pool;
		}
	} // end of class
}

 // end of namespace
