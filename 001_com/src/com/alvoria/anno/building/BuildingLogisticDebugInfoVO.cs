namespace com.alvoria.anno.building
{

	using LogisticTransportJobVO = com.alvoria.anno.logistic.LogisticTransportJobVO;

	/// <summary>
	/// Adds nothing beyond its generated base class.
	/// </summary>
	public sealed class BuildingLogisticDebugInfoVO : com.alvoria.anno.noGen.building.BaseBuildingLogisticDebugInfoVO
	{
		public BuildingLogisticDebugInfoVO()
		{
		}
	}
}
