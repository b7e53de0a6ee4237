namespace com.alvoria.anno.map.animation {
	using com.alvoria.anno.components;

	/// <summary>
	/// "achievementReached": the value names an achievement the zone must hold.
	/// </summary>
	public class AnimationAchievementTriggerVO : AnimationTriggerVO {

		public AnimationAchievementTriggerVO(int entityNr) : base(entityNr) {
		}

		protected override bool evaluate(string value) {
			return @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, value) != null;
		}
	}
}
