/*
 * Declares RunningExplorationStepItemVO; all its members come from
 * BaseRunningExplorationStepItemVO.
 */
namespace com.alvoria.anno.map {
	public class RunningExplorationStepItemVO : BaseRunningExplorationStepItemVO {
	}
}
