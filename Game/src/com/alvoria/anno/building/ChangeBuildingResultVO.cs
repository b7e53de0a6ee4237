/*
 * Sealed concrete building change result type that adds no members.
 */
namespace com.alvoria.anno.building
{


	public sealed class ChangeBuildingResultVO : BaseChangeBuildingResultVO
	{
		public ChangeBuildingResultVO()
		{
		}
	}
}
