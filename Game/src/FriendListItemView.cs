/*
 * Displays one friend in a list row: the name, the level, an online color and the avatar portrait,
 * plus a whisper badge shown through whisperExpander. update stores the friend and refreshes
 * everything. The whisper click opens the chat view for that friend, and makeFriendDetailInfo
 * packs the row's world position together with the friend.
 */
using UnityEngine;

using com.alvoria.anno.friend;

using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;

using AOT.Avatar;
using AOT.Views;
using AOT.Views.Util;
using AOT.Gui;


public class FriendListItemView : PureMVCBehaviour, IItemView<FriendVO>, IFriendHolder 
{	
	#region Fields
	
	public GameObject loadingRoot;
	public PlayerAvatarPortrait playerAvatarPortrait;
	public UISpriteBase onlineIndicator;
	public UILabel avatarName;
	public UILabel avatarLevel;
	public GameObject whisperExpander;
	/// <summary>
	/// These two colors are chosen by FriendVO.isOnline in updateStatus.
	/// </summary>
	public Color onlineColor = Color.green;
	public Color offlineColor = Color.red;
	public bool currentlyActive;
	
	#endregion

	#region Properties
	
	public ItemController itemController { get; set; }
	
	#endregion
	
	#region Fields - Private
	
	private FriendVO mFriend;
	#endregion
	
	#region IItemView impl.
	
	public FriendVO getFriend() => mFriend;
	
	public void setup()
	{
		
	}
	
	public void show()
	{
		
	}
	
	public void hide()
	{
		
	}
	
	#endregion IItemView impl.

	#region IFriendHolder impl.
	
	public bool hasFriendName(string friendName) => mFriend != null && mFriend.friendName == friendName;

	public bool hasItem(FriendVO friend) => mFriend == friend;
	
	public void showNewWhisperBadge() {
		whisperExpander.activate();
	}
	
	public void hideNewWhisperBadge() {
		whisperExpander.deactivate();
	}
	
	#endregion IFriendHolder impl.
		
	#region Messages
	
	public void onFriendClicked() {

	}

	public void whisperFriendClicked() {
		
		// Passes the stored friend, which is null if update has never been called.
		UiView.CHAT_MESSAGE.requestShow(mFriend);
	}

	#endregion
	
	#region Friend status
	
	/// <summary>
	/// Needs a non-null friend: updateStatus and updatePicture use mFriend without a null check.
	/// </summary>
	public void update(FriendVO friend)
	{
		mFriend = friend;
		updateStatus();
		updatePicture();
	}
	
	private void updateStatus()
	{
		avatarName.text = mFriend.friendName;
		avatarLevel.text = E.toString(mFriend.level);

		onlineIndicator.color = mFriend.isOnline() ? onlineColor : offlineColor;
	}
	
	#endregion
	
	#region Picture
	
	public void updatePicture()
	{
		playerAvatarPortrait.update(mFriend);
	}	

	#endregion

	#region Helper classes
	
	public FriendDetailInfo makeFriendDetailInfo() {
		Vector3 pos = gameObject.transform.position;
		// Only x and y of the row's world position are kept.
		return new FriendDetailInfo(pos.x, pos.y, mFriend);
	}	
	
	#endregion
	
}


/// <summary>
/// Plain holder pairing a position with a friend, filled by makeFriendDetailInfo.
/// </summary>
public class FriendDetailInfo {
	public float x;
	public float y;
	public FriendVO friend;
	
	public FriendDetailInfo(float x, float y, FriendVO friend)
	{
		this.x = x;
		this.y = y;
		this.friend = friend;
	}
}
