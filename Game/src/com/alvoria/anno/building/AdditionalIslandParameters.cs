namespace com.alvoria.anno.building
{
	/// <summary>
	/// Settings of an island from the game settings file, by island map name.
	/// </summary>
	public class AdditionalIslandParameters : flash.Object
	{
		public AdditionalIslandParameters()
		{
		}

		/// <summary>
		/// Name of the landscape filter drawn over the island ("snow", "snowLight"); null for none.
		/// </summary>
		public string filter;
	}
}
