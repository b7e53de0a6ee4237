namespace com.alvoria.anno.ship {
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.task;

	public class ShipVO : BaseShipVO {

		/// <summary>
		/// True iff the flag's bit is set in the visual ship's flags.
		/// </summary>
		public bool hasFlag(ShipFlags flag) {
			return (visualShip.flags & flag.bitMask) != 0;
		}

		/// <summary>
		/// The first task definition of the category that fits this ship's task type (or has no
		/// type), in the order of the settings; null when the ship cannot do such a task.
		/// </summary>
		public TaskDefinitionVO getTaskDefinition(TaskCategory category) {
			ShipDefinitionVO shipDefinition = GameSettingsVO.getShipDefinition(visualShip.definitionId);
			TaskType taskType = shipDefinition != null ? shipDefinition.taskType : null;
			foreach (TaskDefinitionVO taskDefinition in GameSettingsVO.mTaskDefinitions) {
				if (taskDefinition.category != category) {
					continue;
				}
				if (taskDefinition.type != null && taskDefinition.type != taskType) {
					continue;
				}
				return taskDefinition;
			}
			return null;
		}

		public bool canDoTask(TaskCategory category) {
			return getTaskDefinition(category) != null;
		}
	}
}
