namespace AOT
{
	/// <summary>
	/// Player actions reported to the network layer.
	/// </summary>
	public enum PlayerActions
	{
		LOGIN,
		LOGOUT,
		BUY_ITEM,
		RAISE_LEVEL
	}
}
