namespace com.alvoria.anno.building
{

	/// <summary>
	/// Adds nothing beyond its generated base class.
	/// </summary>
	public sealed class SetBuildingMessageVO : com.alvoria.anno.noGen.building.BaseSetBuildingMessageVO
	{
		public SetBuildingMessageVO()
		{
		}
	}
}
