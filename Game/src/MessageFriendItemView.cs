/*
 * Shows a friend's name, online state and portrait in a list. Tapping the entry adds the friend's
 * name as a message recipient when the owning view is a MessagingView.
 */
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.friend;
using UnityEngine;

public class MessageFriendItemView : MonoBehaviour, IItemView<FriendVO>
{
	public ItemController 			itemController      { get; set; }
	
	public UILabel					avatarName;
	public UILabel					avatarLevel;
	public PlayerAvatarPortrait		playerAvatarPortrait;
	public UISpriteBase				onlineIndicator;
	
	public Color onlineColor = Color.green;
	public Color offlineColor = Color.red;
	
	/// <summary>
	/// Set by update. updateStatus, updatePicture and onTapped all read it, so update must run
	/// before any of them.
	/// </summary>
	private FriendVO	mFriend;

	public void setup()
	{
	}

	public void update(FriendVO friend)
	{
		mFriend = friend;
		updateStatus ();
		updatePicture ();
	}
	
	private void updateStatus()
	{
		avatarName.text = mFriend.friendName;
		// The indicator takes onlineColor or offlineColor, which can both be set in the Inspector.
		onlineIndicator.color = mFriend.isOnline () ? onlineColor : offlineColor;
	}

	public void updatePicture()
	{
		// This method is public, so the portrait can be redrawn again later without refreshing the
		// name or the online state.
		playerAvatarPortrait.update (mFriend);
	}

	public void onTapped()
	{
		MonoBehaviour parent = itemController.getParent<MonoBehaviour> ();
		MessagingView messaging = parent as MessagingView;
		if (messaging != null)
		{
			messaging.onAddRecipient(mFriend.friendName);
		}
	}
}
