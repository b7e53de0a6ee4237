/*
 * Looks up friends in the zone's FRIEND component list by name or id, converts a FriendVO into the
 * list's display object, and sends friend requests and removals as client messages.
 */
namespace com.alvoria.anno.gui.model
{
	using com.alvoria.anno.component;
	using com.alvoria.anno.components;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.friend;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.player;
	
	using PureMVC.Patterns;
	
	using System;
	using System.Collections.Generic;
	
	using flash.utils;
	using mx.collections;
	
    public class FriendsListProxy : Proxy
    {
        public const string NAME = "FriendsListProxy";

        private static FriendsListProxy mInstance = null;

        private ArrayCollection _categories;

        private Dictionary _definitions = new Dictionary();

        public FriendsListProxy()
			: base(NAME)
		{
            FriendsListProxy.mInstance = this;
        }

        /// <summary>
        /// Scans the zone's friend components and returns the first FriendVO with an exactly equal
        /// name, or null. Entries that are not FriendVO are skipped.
        /// </summary>
        public static FriendVO getFriendVOByName(System.String friendName)
        {
            var  friendVOs = global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.FRIEND).getInternalList();
            for (var i = 0; i < friendVOs.Count; i++)
            {
                var  friendVO = (friendVOs[i]) as FriendVO;
                if (friendVO != null && friendVO.friendName == friendName)
                {
                        return friendVO;
                }
            }
            return null;
        }

        public static FriendsListProxy getInstance()
        {
            return FriendsListProxy.mInstance;
        }

        public virtual void sendFriendRequestByName(System.String userName)
        {
            var friendNameAsStringVO = null as StringVO;
            friendNameAsStringVO = new StringVO();
            friendNameAsStringVO.value = userName;
            global.ui.mClientMessages.sendMessage(COMMAND.SEND_FRIEND_REQUEST, friendNameAsStringVO);
        }

        /// <summary>
        /// Returns the first friend component with a matching friendId, or null when none matches.
        /// </summary>
        public virtual FriendVO getFriendVOById(System.Int32 friendId)
        {
            var  friendVOs = null as flash.Vector<ComponentVO>;
            var  friendVO = null as ComponentVO;
            friendVOs = global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.FRIEND);
            
			List<ComponentVO>.Enumerator friendVOsEnumerator = flash.Object.GetForEachEnumerator<ComponentVO>(friendVOs);
			while(flash.Object.GetValueFromEnumerator(ref friendVOsEnumerator, ref friendVO))
            {
                if ((friendVO as FriendVO).friendId == friendId)
                {
                    return friendVO as FriendVO;
                }
			}
            return null;
        }

        /// <summary>
        /// The removal message carries the friend's entity number, not the friendId used for the
        /// lookup.
        /// </summary>
        public virtual void removeFriendById(System.Int32 friendId)
        {
            var friendVO = null as FriendVO;
            var friendEntityNr = null as IntegerVO;
            friendVO = this.getFriendVOById(friendId);
            friendEntityNr = new IntegerVO();
            friendEntityNr.value = friendVO.entityNr;
            global.ui.mClientMessages.sendMessage(COMMAND.REMOVE_FRIEND, friendEntityNr);
        }

        /// <summary>
        /// Returns null for a null input. isOnline is true only for the ONLINE state,
        /// currentlyObserved when the visible zone id equals the friend id, and hasMonument when
        /// any monument construction island is listed.
        /// </summary>
        public static FriendGVO convertFriendVOToFriendGVO(FriendVO friendVO)
        {
            var  friendGVO = null as FriendGVO;
            if (flash.Object.AreEqual(friendVO, null))
            {
                return null;
            }
            friendGVO = new FriendGVO();
            friendGVO.name = friendVO.friendName;
            friendGVO.id = friendVO.friendId;
            friendGVO.type = friendVO.friendType.name;
            friendGVO.level = friendVO.level;
			friendGVO.avatarImageName = friendVO.friendAvatarImageName;
			friendGVO.isOnline = flash.Object.AreEqual(friendVO.onlineState, OnlineState.ONLINE);
			friendGVO.note = friendVO.note;
			friendGVO.currentlyObserved = flash.Object.AreEqual(global.ui.mVisibleZoneId, friendGVO.id);
			friendGVO.hasMonument = friendVO.monumentConstructionIslands.Length > 0;
            return friendGVO;
        }

        /// <summary>
        /// Negative player ids count as NPC friends, e.g. -3 gives true while 0 gives false.
        /// </summary>
        public virtual System.Boolean isNpcFriend(System.Int32 _playerid)
        {
            return _playerid < 0;
        }
    }
}
