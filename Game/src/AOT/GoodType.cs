namespace AOT
{
	/// <summary>
	/// Ids of goods the interface names directly, as the resource gauges know them
	/// (ResourceGaugesView): wood 44, stone 40, tools 41, glass 20.
	/// </summary>
	public static class GoodType
	{
		public const int Good1 = ResourceGaugesView.GLASS_ID;
		public const int Good20 = ResourceGaugesView.STONE_ID;
		public const int Good21 = ResourceGaugesView.TOOLS_ID;
		public const int Good25 = ResourceGaugesView.WOOD_ID;
	}
}
