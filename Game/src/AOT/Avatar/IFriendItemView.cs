namespace AOT.Avatar
{
	/// <summary>
	/// Marks an item view that shows one friend.
	/// </summary>
	public interface IFriendItemView
	{
	}
}
