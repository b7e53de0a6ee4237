namespace com.alvoria.anno.building
{

	/// <summary>
	/// Adds nothing beyond its generated base class.
	/// </summary>
	public sealed class MoveBuildingMessageVO : com.alvoria.anno.noGen.building.BaseMoveBuildingMessageVO
	{
		public MoveBuildingMessageVO()
		{
		}
	}
}
