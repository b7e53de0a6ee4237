namespace AOT
{
	/// <summary>
	/// Names of the item definitions the inventory treats on its own.
	/// </summary>
	public static class ItemDefines
	{
		public const string ADD_GOOD = "AddGood";
		public const string ADD_COINS = "AddCoins";
		public const string ADD_SHIP = "AddShip";
		public const string LOOTTABLE = "Loottable";
	}
}
