using System;
using System.Collections.Generic;

using AOT.Gui;
using com.alvoria.anno.components;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    /// <summary>
    /// Knows the player's friends, sends the friend requests and removals the screens ask for, and
    /// keeps one avatar image per friend, shared by every portrait that shows the friend: the
    /// image is downloaded once and freed when the last portrait lets go of it, or when the friend
    /// leaves the list.
    /// </summary>
    public class FriendListMediator : BaseMediator
    {
        public const string NAME = "FriendListMediator";

        private readonly Dictionary<int, PlayerAvatarImage> mAvatarImages = new Dictionary<int, PlayerAvatarImage>();

        public FriendListMediator()
            : base("friendRemove", "TEARDOWN", FriendCommand.ADD_FRIEND_REQUEST, FriendCommand.REMOVE_FRIEND_REQUEST)
        {
            name = NAME;
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case "friendRemove":
                    var friend = n.body as FriendVO;
                    if (friend != null)
                    {
                        dropAvatarImage(friend.friendId);
                    }
                    break;
                case FriendCommand.ADD_FRIEND_REQUEST:
                    FriendsListProxy.getInstance().sendFriendRequestByName((string)n.body);
                    break;
                case FriendCommand.REMOVE_FRIEND_REQUEST:
                    FriendsListProxy.getInstance().removeFriendById(((FriendVO)n.body).friendId);
                    break;
                case "TEARDOWN":
                    foreach (var image in mAvatarImages.Values)
                    {
                        image.destroy();
                    }
                    mAvatarImages.Clear();
                    break;
            }
        }

        /// <summary>
        /// The friends that are players, in the order the zone lists them.
        /// </summary>
        public List<FriendVO> getNonNpcFriends()
        {
            var result = new List<FriendVO>();
            var components = com.alvoria.anno.global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.FRIEND);
            foreach (var component in components.getInternalList())
            {
                var friend = component as FriendVO;
                if (friend != null && !friend.isNpc())
                {
                    result.Add(friend);
                }
            }
            return result;
        }

        /// <summary>
        /// onFinished gets the friend's image, at once when it is loaded already. NPCs and friends
        /// without an image are answered at once and not kept.
        /// </summary>
        public void getFriendAvatarImage(FriendVO friend, Action<int, AvatarImage> onFinished)
        {
            if (friend.isNpc() || string.IsNullOrEmpty(friend.friendAvatarImageName))
            {
                AvatarImage.createImage(friend, onFinished);
                return;
            }

            PlayerAvatarImage image;
            if (mAvatarImages.TryGetValue(friend.friendId, out image) && image.avatarImageName == friend.friendAvatarImageName)
            {
                image.addOnSuccess(onFinished);
                return;
            }

            dropAvatarImage(friend.friendId);
            image = new PlayerAvatarImage();
            mAvatarImages[friend.friendId] = image;
            image.createPlayerImage(friend, onFinished);
        }

        /// <summary>
        /// The portrait no longer shows the friend; the image goes once no portrait holds it.
        /// </summary>
        public void unregisterFromFriendAvatarImage(FriendVO friend, Action<int, AvatarImage> onFinished)
        {
            PlayerAvatarImage image;
            if (!mAvatarImages.TryGetValue(friend.friendId, out image))
            {
                return;
            }
            image.removeOnSuccess(onFinished);
            if (image.referenceCount <= 0)
            {
                dropAvatarImage(friend.friendId);
            }
        }

        private void dropAvatarImage(int friendId)
        {
            PlayerAvatarImage image;
            if (mAvatarImages.TryGetValue(friendId, out image))
            {
                mAvatarImages.Remove(friendId);
                image.destroy();
            }
        }
    }
}
