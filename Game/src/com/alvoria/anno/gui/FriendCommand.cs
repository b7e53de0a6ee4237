/*
 * String names for friend commands that add, update, remove, select, whisper to or visit friends.
 */
namespace com.alvoria.anno.gui
{
    public class FriendCommand
    {
        public const string SET_FRIEND_DETAIL = "SET_FRIEND_DETAIL";
        /// <summary>
        /// These two values are lower camel case, unlike their constant names.
        /// </summary>
        public const string FRIEND_ADD_OR_UPDATE = "friendAddOrUpdate";
        public const string FRIEND_REMOVE = "friendRemove";
        /// <summary>
        /// The value "ADD_REQUEST_FRIEND" differs from the constant name, so compare against the
        /// constant.
        /// </summary>
        public const string ADD_FRIEND_REQUEST = "ADD_REQUEST_FRIEND";
        public const string REMOVE_FRIEND_REQUEST = "REMOVE_FRIEND_REQUEST";
        public const string SELECT_FRIEND_REQUEST = "SELECT_FRIEND_REQUEST";
        public const string FRIEND_PICTURE_UPDATED = "FRIEND_PICTURE_UPDATED";
        public const string ACTIVATED_WHISPER_WITH_FRIEND = "ACTIVATED_WHISPER_WITH_FRIEND";
        public const string VISIT_FRIEND_ISLAND_REQUEST = "VISIT_FRIEND_ISLAND_REQUEST";

        public FriendCommand()
        {
        }
    }
}
