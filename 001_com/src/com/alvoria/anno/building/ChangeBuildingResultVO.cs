namespace com.alvoria.anno.building
{

	using BuildingServiceInfoVO = com.alvoria.anno.demographics.BuildingServiceInfoVO;

	/// <summary>
	/// Adds nothing beyond its generated base class.
	/// </summary>
	public sealed class ChangeBuildingResultVO : com.alvoria.anno.noGen.building.BaseChangeBuildingResultVO
	{
		public ChangeBuildingResultVO()
		{
		}
	}
}
