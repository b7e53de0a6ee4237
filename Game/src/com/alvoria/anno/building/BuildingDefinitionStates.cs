namespace com.alvoria.anno.building
{
	/// <summary>
	/// Bits of BuildingDefinitionVO.specialStates.
	/// </summary>
	public static class BuildingDefinitionStates
	{
		/// <summary>
		/// The player may not tear the building down.
		/// </summary>
		public const int NOT_DEMOLISHABLE = 1;
	}
}
