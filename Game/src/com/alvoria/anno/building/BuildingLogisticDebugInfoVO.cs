/*
 * Sealed concrete logistic debug info type that adds no members.
 */
namespace com.alvoria.anno.building
{


	public sealed class BuildingLogisticDebugInfoVO : BaseBuildingLogisticDebugInfoVO
	{
		public BuildingLogisticDebugInfoVO()
		{
		}
	}
}
