namespace com.alvoria.anno.building {
	using com.alvoria.anno.components;

	public class UpgradeVO : BaseUpgradeVO {

		/// <summary>
		/// An upgrade without an unlock achievement is always available; otherwise the zone must
		/// hold that achievement.
		/// </summary>
		public bool isAvailable {
			get {
				return string.IsNullOrEmpty(unlockAchievement)
					|| @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, unlockAchievement) != null;
			}
		}
	}
}
