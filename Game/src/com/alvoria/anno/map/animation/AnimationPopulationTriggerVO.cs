namespace com.alvoria.anno.map.animation {
	using com.alvoria.anno.components;
	using com.alvoria.anno.population;

	/// <summary>
	/// "populationPresent": the value is "true" or "false", whether the building has inhabitants.
	/// </summary>
	public class AnimationPopulationTriggerVO : AnimationTriggerVO {

		public AnimationPopulationTriggerVO(int entityNr) : base(entityNr) {
		}

		protected override bool evaluate(string value) {
			InhabitantVO inhabitants = components.getChild(ComponentTypes.INHABITANT, getUsedEntityNr()) as InhabitantVO;
			bool present = inhabitants != null && inhabitants.inhabitants > 0;
			return matches(present ? "true" : "false", value);
		}
	}
}
