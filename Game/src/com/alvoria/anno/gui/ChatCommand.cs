/*
 * String names for chat commands, covering widget size changes, whisper and shout requests,
 * blocking, restart, the input field, switching to messaging, and friend and line selection. Each
 * value equals its constant name, WIDGED spelling included.
 */
namespace com.alvoria.anno.gui
{
    public class ChatCommand
    {
        public const string CHAT_WIDGED_SWITCHED_TO_MINIMIZED = "CHAT_WIDGED_SWITCHED_TO_MINIMIZED";
        public const string CHAT_WIDGED_SWITCHED_TO_NORMAL = "CHAT_WIDGED_SWITCHED_TO_NORMAL";
        public const string CHAT_WHISPER_REQUEST = "CHAT_WHISPER_REQUEST";
        public const string CHAT_SHOUT_REQUEST = "CHAT_SHOUT_REQUEST";
        public const string CHAT_BLOCK_PLAYERS_REQUEST = "CHAT_BLOCK_PLAYERS_REQUEST";
        public const string CHAT_RESTART_REQUEST = "CHAT_RESTART_REQUEST";
        public const string UPDATE_MESSAGE_IN_CHAT_VIEWS = "UPDATE_MESSAGE_IN_CHAT_VIEWS";
        public const string CHAT_INPUT_FIELD_CLICKED = "CHAT_INPUT_FIELD_CLICKED";
        public const string TOGGLE_FROM_CHAT_TO_MESSAGING = "TOGGLE_FROM_CHAT_TO_MESSAGING";
        public const string SELECT_FRIEND_IN_CHAT_SCREEN_REQUEST = "SELECT_FRIEND_IN_CHAT_SCREEN_REQUEST";
        public const string SELECT_FRIEND_FOR_WHISPER = "SELECT_FRIEND_FOR_WHISPER";
        public const string SELECT_CHAT_LINE_REQUEST = "SELECT_CHAT_LINE_REQUEST";
        public const string ADD_PLAYER_TO_CHAT_FRIENDS_REQUEST = "ADD_PLAYER_TO_CHAT_FRIENDS_REQUEST";

        /// <summary>
        /// These four announce changes in presence, a player's name and the shout channel state,
        /// rather than requesting an action.
        /// </summary>
        public const string USER_PRESENT_IN_GLOBAL_CHAT = "USER_PRESENT_IN_GLOBAL_CHAT";
        public const string USER_UNAVAILABLE_IN_GLOBAL_CHAT = "USER_UNAVAILABLE_IN_GLOBAL_CHAT";
        public const string PLAYER_NAME_CHANGED = "PLAYER_NAME_CHANGED";
        public const string CHAT_SHOUT_CHANNEL_STATE_CHANGED = "CHAT_SHOUT_CHANNEL_STATE_CHANGED";

        public ChatCommand()
        {
        }
    }
}
