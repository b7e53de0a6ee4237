using com.alvoria.anno.friend;
using com.alvoria.anno.trade;
using AOT.Gui;
using com.alvoria.anno.gui;
using AOT.Mediators;
using RalroTix;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Shows a friend, player or NPC avatar texture over a placeholder, and tracks which friend the
/// loaded image belongs to so late callbacks can be dropped.
/// </summary>
public class PlayerAvatarPortrait : MonoBehaviour {
	public UITexture avatar;
	public UITexture defaultAvatar;

	public bool resetTextureOnDisable = true;
	public bool useThumbForPseudoFriends = false;

	private FriendListMediator mFriendListMediator;
	public FriendListMediator friendListMediator {
		get {
			// Looked up lazily and cached on first access.
			return mFriendListMediator ?? (mFriendListMediator = (FriendListMediator) ApplicationFacade.instance.retrieveMediator(FriendListMediator.NAME));
		}
	}
	
	private int mFriendId = 0;
	private string mAvatarImageName = null;
	private FriendVO mFriend = null;
	private bool mUseMediator = false;

	private AvatarImage mFriendAvatarImage = null;

	/// <summary>
	/// Every entry point is a no-op while either texture reference is unassigned.
	/// </summary>
	public void OnEnable() {
		if (!isInitialized()) {
			return;
		}


		// update attached Avatar if the enable is not issued via update call
		if (mFriend != null && mAvatarImageName == null) {
			update(mFriend);
		}
	}

	public void OnDisable() {
		if (!isInitialized()) {
			return;
		}

		// Keeps the loaded image across disable only when no mediator is in use and
		// resetTextureOnDisable is false.
		if (!mUseMediator && !resetTextureOnDisable) {
			return;
		}

		unregisterFromMediator();
		resetTexture();
	}

	public void resetAll() {
		resetFriend();
		resetTexture();
	}

	/// <summary>
	/// Clearing mFriendId makes any image callback still pending for the old friend fail the id
	/// check and get dropped.
	/// </summary>
	public void resetTexture() {
		mAvatarImageName = null;
		mFriendId = 0;

		setPlayerAvatarActive(false);
		avatar.mainTexture = null;

		if (mFriendAvatarImage != null) {
			mFriendAvatarImage.destroy();
			mFriendAvatarImage = null;
		}
	}

	private void resetFriend() {
		unregisterFromMediator();

		mFriend = null;

		// show placeholder-portrait
		setPlayerAvatarActive(false);
	}

	private void unregisterFromMediator() {
		if (!mUseMediator) {
			return;
		}

		// Cleared before unregistering so a second call does nothing.
		mUseMediator = false;


		if (mFriend != null) {
			friendListMediator.unregisterFromFriendAvatarImage(mFriend, updateAvatarPictureBuffered);
		}
	}

	public void update(FriendVO friend) {
		bool success = update(friend, true);
		if (!success) {
			resetAll();
		}
	}

	/// <summary>
	/// Returns false when nothing can be shown; public callers then reset everything to the
	/// placeholder.
	/// </summary>
	private bool update(FriendVO friend, bool useFriendMediator) {
		if (!isInitialized()) {
			return false;
		}

		if (friend == null) {
			return false;
		}

		// special npcs have to server their name as there avatar file
		if (friend.isNpc()) {
			// This overwrites the avatar image name on the passed object itself.
			friend.friendAvatarImageName = friend.friendName; 
		}

		// no avatar for this friend
		if (E.isNullOrEmpty(friend.friendAvatarImageName)) {
			return false;
		}


		// check if we are allready working with the wanted friend
		bool currentFriendIsTargetFriend = friend.isNpc() 
			? mAvatarImageName == friend.friendAvatarImageName 
			: mFriendId == friend.friendId;
		
		if (currentFriendIsTargetFriend) {

	
			// our textures could be switched due to enabling or disabling the script
			if (mAvatarImageName == friend.friendAvatarImageName) {
				setPlayerAvatarActive(true);
			} else {
				setPlayerAvatarActive(false);
			}

			return true;
		}

		// reset everything before updating
		resetAll();

		if (useFriendMediator) {
			// The friend is kept so OnEnable can load it later if the object is inactive now.
			mFriend = friend;

			if (!gameObject.activeSelf && resetTextureOnDisable) {
				// we can now only be disable which means we have a stored (only) friend to reinitialice once enabled.
				return true;
			}
		}
		createImage(friend, useFriendMediator);

		return true;
	}

	public void update(PlayerInfoVO playerInfo) {
		if (!isInitialized()) {
			return;
		}


		if (playerInfo != null && playerInfo.hasAvatar()) {
			FriendVO pseudoFriend = FriendVO.makePseudoFriend(playerInfo);
			// Player avatars bypass the mediator, so the image is owned and later destroyed here.
			bool success = update(pseudoFriend, false);
			if (success) return;
		}

		resetAll();
	}

	public void updateNpc(string npcName) {
		if (E.isNullOrEmpty(npcName)) {
			return;
		}

		FriendVO pseudoFriend = FriendVO.makePseudoNpcFriend(npcName);

		bool success = update(pseudoFriend, true);
		if (!success) {
			resetAll();
		}
	}

	private bool isInitialized() {
		if (defaultAvatar == null || avatar == null ) {
			return false;
		}

		return true;
	}

	private void setPlayerAvatarActive(bool isActive) {

		defaultAvatar.enabled = !isActive;
		avatar.enabled = isActive;
	}

	/// <summary>
	/// Resets first, so mFriendId is set only for the new request.
	/// </summary>
	private void createImage(FriendVO friend, bool useFriendMediator) {
		resetTexture();
		unregisterFromMediator();

		if (friend == null) {
			return;
		}

		mFriendId = friend.friendId;

		if (useFriendMediator) {
			mUseMediator = true;
			friendListMediator.getFriendAvatarImage(friend, updateAvatarPictureBuffered);
		} else {
			// The lambda marks the image as not buffered by the mediator, so this component owns
			// it.
			AvatarImage.createImage(friend, (friendId, image) => updateAvatarPicture(friendId, image, false), useThumbForPseudoFriends);
		}
	}

	private void updateAvatarPictureBuffered(int friendId, AvatarImage playerAvatarImage) {
		updateAvatarPicture(friendId, playerAvatarImage, true);
	}

	private void updateAvatarPicture(int friendId, AvatarImage avatarImage, bool isFriendFromMediator) {
		if (!isInitialized()) {
			return;
		}

		// check if the loading image is the image of the currently registerd friend
		bool checkFriendId = this.mFriendId == friendId;

		// A callback for a friend no longer shown; only self-owned images are destroyed,
		// mediator-buffered ones stay with the mediator.
		if ( !checkFriendId) {

			// if the portrait is no longer valid, then destory it, but only if it is not buffered by the mediator
			if (!isFriendFromMediator && avatarImage != null) {
				avatarImage.destroy();
			}
			return;
		}

		if (avatarImage == null) {
			resetAll();
			return;
		}

		if (mFriendAvatarImage != null) {
			mFriendAvatarImage.destroy();
			mFriendAvatarImage = null;
		}

		// mark as cachable
		if (!isFriendFromMediator) {
			// Only owned images are kept for later destroy; mediator images are never destroyed
			// here.
			mFriendAvatarImage = avatarImage;
		}


		bool success = AvatarImage.updatePicture(avatar, avatarImage);
		if (success) {
			mAvatarImageName = avatarImage.avatarImageName;

			setPlayerAvatarActive(true);
		}
	}
}
