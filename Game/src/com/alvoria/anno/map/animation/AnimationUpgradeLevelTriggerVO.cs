/*
 * Decides the trigger by reading the entity's BuildingVO and comparing its upgrade level, as text,
 * with the wanted value, ignoring case.
 */
namespace com.alvoria.anno.map.animation {
	using com.alvoria.anno.building;

	/// <summary>
	/// "upgradeLevel": the value is the building's upgrade level.
	/// </summary>
	public class AnimationUpgradeLevelTriggerVO : AnimationTriggerVO {

		public AnimationUpgradeLevelTriggerVO(int entityNr) : base(entityNr) {
		}

		protected override bool evaluate(string value) {
			// Missing data, or component data that is not a BuildingVO, makes the trigger false.
			BuildingVO building = components.getComponentDataForEntityNr(getUsedEntityNr()) as BuildingVO;
			return building != null && matches(building.upgradeLevel.ToString(), value);
		}
	}
}
