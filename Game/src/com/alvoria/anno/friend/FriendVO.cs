/*
 * Gives friend entries a fixed sort order, helper checks and factory methods for placeholder
 * entries. CompareTo orders by online state first, then friend type, then name. Both priorities
 * are read from static tables indexed by enum ordinals.
 */
using System;
using com.alvoria.anno.player;
using com.alvoria.anno.trade;

namespace com.alvoria.anno.friend {
	public class FriendVO : BaseFriendVO, IComparable<FriendVO> {
		//*************** Static constants ***************//

		/// <summary>
		///  Sortierreihenfolge nach Online-Status. Niedrigere Werte stehen weiter oben.
		/// </summary>
		private static readonly int[] ONLINE_PRIORITY;

		/// <summary>
		///  Sortierreihenfolge nach Freundestyp. Niedrigere Werte stehen weiter oben.
		/// </summary>
		private static readonly int[] FRIEND_PRIORITY;

		/// <summary>
		/// Each table has four slots, so every ordinal looked up must be below four.
		/// </summary>
		static FriendVO() {
			ONLINE_PRIORITY = new int[4];
			ONLINE_PRIORITY[OnlineState.ONLINE.ordinal]         = 0;
			ONLINE_PRIORITY[OnlineState.OFFLINE.ordinal]        = 1;
			ONLINE_PRIORITY[OnlineState.NEVER_LOGGT_IN.ordinal] = 2;
			ONLINE_PRIORITY[OnlineState.INVALID_USER.ordinal]   = 3;

			FRIEND_PRIORITY = new int[4];
			FRIEND_PRIORITY[FriendType.NPC.ordinal]       = 0;
			FRIEND_PRIORITY[FriendType.GUILD.ordinal]     = 1;
			FRIEND_PRIORITY[FriendType.FRIEND.ordinal]    = 2;
			FRIEND_PRIORITY[FriendType.UNDEFINED.ordinal] = 3;
		}

		//*************** Properties ***************//

		private int friendPriority {
			get {
				return FRIEND_PRIORITY[friendType.ordinal];
			}
		}

		private int onlinePriority {
			get {
				return ONLINE_PRIORITY[onlineState.ordinal];
			}
		}

		//*************** Methods ***************//

		public bool isOnlinePlayer() {
			return (isOnline() && !isNpc());
		}

		/// <summary>
		/// Treats every non-ONLINE state as offline, including never logged in and invalid users.
		/// </summary>
		public bool isOfflinePlayer() {
			return (!isOnline() && !isNpc());
		}

		public bool isOnline() {
			return (onlineState == OnlineState.ONLINE);
		}

		public bool isNpc() {
			return (friendType == FriendType.NPC);
		}

		/// <summary>
		/// An online friend against an offline NPC gives 0 - 1 = -1, so online status outranks
		/// type. The priorities lie in 0..3, so the subtraction cannot overflow.
		/// </summary>
		public int CompareTo(FriendVO other) {
			int ret = onlinePriority - other.onlinePriority;

			if (ret != 0) {
				return ret;
			}

			ret = friendPriority - other.friendPriority;

			if (ret != 0) {
				return ret;
			}

			// The comparison is case-sensitive by character code, so "Zed" sorts before "anna".
			return string.CompareOrdinal(friendName, other.friendName);
		}

		/// <summary>
		/// friendName stays unset. CompareOrdinal ranks null below any string, so these entries
		/// sort first among equal priorities.
		/// </summary>
		public static FriendVO makePseudoFriend(PlayerInfoVO player) {
			return new FriendVO {
				friendAvatarImageName   = player.avatar,
				friendId                = player.playerId,
				friendType              = FriendType.FRIEND
			};
		}

		public static FriendVO makePseudoNpcFriend(string npcName) {
			return new FriendVO {
				friendName      = npcName,
				friendType      = FriendType.NPC
			};
		}

		//*************** Debug ***************//

		public string toLogString() {
			return string.Format("{0} {1} {2} {3} {4} {5}",
				friendName,
				friendId,
				friendType,
				level,
				friendAvatarImageName,
				onlineState
			);
		}
	}
}
