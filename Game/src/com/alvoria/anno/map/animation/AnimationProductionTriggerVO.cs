namespace com.alvoria.anno.map.animation {
	using com.alvoria.anno.components;
	using com.alvoria.anno.production;

	/// <summary>
	/// "productionState": the value names the ProductionState of the building's production.
	/// </summary>
	public class AnimationProductionTriggerVO : AnimationTriggerVO {

		public AnimationProductionTriggerVO(int entityNr) : base(entityNr) {
		}

		protected override bool evaluate(string value) {
			ProductionVO production = components.getChild(ComponentTypes.PRODUCTION, getUsedEntityNr()) as ProductionVO;
			return production != null && production.state != null && matches(production.state.name, value);
		}
	}
}
