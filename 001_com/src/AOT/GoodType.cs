namespace AOT
{
	/// <summary>
	/// Ids of goods the interface names directly: wood 25, stone 20, tools 21, glass 1.
	/// </summary>
	public static class GoodType
	{
		public const int Good1 = 1;
		public const int Good20 = 20;
		public const int Good21 = 21;
		public const int Good25 = 25;
	}
}
