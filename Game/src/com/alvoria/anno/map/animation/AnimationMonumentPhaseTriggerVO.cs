namespace com.alvoria.anno.map.animation {
	using com.alvoria.anno.components;
	using com.alvoria.anno.monument;

	/// <summary>
	/// "monumentPhase": the value is the phase index of the monument's collection slot.
	/// </summary>
	public class AnimationMonumentPhaseTriggerVO : AnimationTriggerVO {

		public AnimationMonumentPhaseTriggerVO(int entityNr) : base(entityNr) {
		}

		protected override bool evaluate(string value) {
			MonumentCollectionSlotVO slot = components.getChild(ComponentTypes.MONUMENT_COLLECTION_SLOT, getUsedEntityNr()) as MonumentCollectionSlotVO;
			return slot != null && matches(slot.phaseIndex.ToString(), value);
		}
	}
}
