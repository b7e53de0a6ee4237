namespace com.alvoria.anno.map {
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.gui.view.game.vo;
	using com.alvoria.anno.trigger;

	public class SectorVO : BaseSectorVO {

		/// <summary>
		/// Prerequisite n of the definition is met when bit n (mask 1 &lt;&lt; n) of
		/// solvedPrerequisites is set.
		/// </summary>
		public bool isPrerequisiteMet(int mask) {
			return (solvedPrerequisites & mask) != 0;
		}

		/// <summary>
		/// The sector as the views show it. Each prerequisite's label is the amount text that
		/// labelFunction makes from its trigger type and amount.
		/// </summary>
		public SectorGVO convertFromVO(flash.StringFromQuestDefinitionTriggerVOFunction labelFunction) {
			SectorGVO sectorGVO = new SectorGVO();
			sectorGVO.id = id;
			sectorGVO.status = status;
			sectorGVO.instantBuyCost = instantBuyCost;
			sectorGVO.baseExplorationTime = baseExplorationTime;
			sectorGVO.explorationTime = baseExplorationTime;
			sectorGVO.explorationCost = explorationCost != null ? CostUtil.toArrayCollection(explorationCost.list) : null;
			if (definition != null) {
				int index = 0;
				foreach (TriggerDefinitionVO prerequisite in definition.prerequisites) {
					SectorPrerequisiteGVO prerequisiteGVO = new SectorPrerequisiteGVO();
					prerequisiteGVO.labelText = labelFunction(prerequisite.type, prerequisite.amount);
					prerequisiteGVO.solved = isPrerequisiteMet(1 << index);
					if (prerequisite.type == TriggerType.ACHIEVEMENT) {
						prerequisiteGVO.baseData = GameSettingsVO.getIntermediateDefinition(prerequisite.value);
					}
					sectorGVO.prerequisites.addItem(prerequisiteGVO);
					index++;
				}
			}
			return sectorGVO;
		}
	}
}
