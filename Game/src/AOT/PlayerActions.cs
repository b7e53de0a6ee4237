namespace AOT
{
	/// <summary>
	/// Player actions reported to the network layer. NONE is the unset value of a button that
	/// reports an action; -1 keeps the numbers of the others.
	/// </summary>
	public enum PlayerActions
	{
		NONE = -1,
		LOGIN,
		LOGOUT,
		BUY_ITEM,
		RAISE_LEVEL
	}
}
