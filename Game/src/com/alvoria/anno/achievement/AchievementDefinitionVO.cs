/*
 * Adds indexed access to the base class's trigger definitions; the index goes straight to
 * triggerDefs.
 */
using com.alvoria.anno.quest;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trigger;

namespace com.alvoria.anno.achievement {
	public class AchievementDefinitionVO : BaseAchievementDefinitionVO {
		public virtual TriggerDefinitionVO getTriggerDefinition(int index) {
			return triggerDefs[index];
		}
	}
}
