namespace com.alvoria.anno.map.animation {
	using com.alvoria.anno.components;
	using com.alvoria.anno.monument;

	/// <summary>
	/// "monumentConstructingPhase": the value is the phase index of the monument's buildup slot,
	/// the phase under construction.
	/// </summary>
	public class AnimationMonumentConstructingPhaseTriggerVO : AnimationTriggerVO {

		public AnimationMonumentConstructingPhaseTriggerVO(int entityNr) : base(entityNr) {
		}

		protected override bool evaluate(string value) {
			MonumentBuildupSlotVO slot = components.getChild(ComponentTypes.MONUMENT_BUILDUP_SLOT, getUsedEntityNr()) as MonumentBuildupSlotVO;
			return slot != null && matches(slot.phaseIndex.ToString(), value);
		}
	}
}
