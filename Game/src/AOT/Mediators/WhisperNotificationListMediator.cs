using System.Collections.Generic;

using AOT.Avatar;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;
using RalroTix.Xmpp;

namespace AOT.Mediators
{
    /// <summary>
    /// Lists the friends who whispered to the player while the chat was not open on them, each
    /// with a new-message badge; a friend leaves the list once the player whispers with them.
    /// </summary>
    public class WhisperNotificationListMediator : UiMediator
    {
        public const string NAME = "WhisperNotificationListMediator";

        private readonly List<FriendVO> mWhisperingFriends = new List<FriendVO>();

        public WhisperNotificationListMediator()
            : base(NAME, new List<string> { "CHAT_WHISPERED", "ACTIVATED_WHISPER_WITH_FRIEND" })
        {
        }

        private WhisperNotificationListView view
        {
            get { return (WhisperNotificationListView)viewComponent; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case "CHAT_WHISPERED":
                    var message = n.body as XmppMessage;
                    if (message != null)
                    {
                        addWhisperingFriend(message.playername);
                    }
                    break;
                case "ACTIVATED_WHISPER_WITH_FRIEND":
                    removeWhisperingFriend(n.body as string);
                    break;
            }
        }

        /// <summary>
        /// Whispers from players who are not the player's friends are not listed.
        /// </summary>
        private void addWhisperingFriend(string friendName)
        {
            if (FriendHelper.findByName(mWhisperingFriends, friendName) < 0)
            {
                var friend = FriendsListProxy.getFriendVOByName(friendName);
                if (friend == null)
                {
                    return;
                }
                mWhisperingFriends.Add(friend);
                view.updateFriends(mWhisperingFriends);
            }
            view.showNewWhisperBadge(friendName);
        }

        private void removeWhisperingFriend(string friendName)
        {
            int index = FriendHelper.findByName(mWhisperingFriends, friendName);
            if (index < 0)
            {
                return;
            }
            mWhisperingFriends.RemoveAt(index);
            view.hideNewWhisperBadge(friendName);
            view.updateFriends(mWhisperingFriends);
        }
    }
}
