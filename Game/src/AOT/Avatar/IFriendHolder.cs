/*
 * Declares one test that reports, as a bool, whether a given FriendVO is held.
 */
using com.alvoria.anno.friend;

namespace AOT.Avatar
{
	public interface IFriendHolder
	{
		bool hasItem(FriendVO friend);
	}
}
