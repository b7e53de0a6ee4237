/*
 * String names for sharing the avatar, quests and city level-ups, requesting friends and opening
 * the fan page. Every value equals its constant name.
 */
namespace com.alvoria.anno.gui
{
    public class FacebookCommand
    {
        public const string SHARE_AVATAR = "SHARE_AVATAR";
        public const string SHARE_QUEST = "SHARE_QUEST";
        public const string FACEBOOK_SHARING_DONE = "FACEBOOK_SHARING_DONE";
        public const string REQUEST_FACEBOOK_FRIENDS = "REQUEST_FACEBOOK_FRIENDS";
        public const string OPEN_ANNO_FANPAGE = "OPEN_ANNO_FANPAGE";
        public const string SHARE_AVATAR_PRESSED = "SHARE_AVATAR_PRESSED";
        public const string SHARE_CITY_LEVEL_UP = "SHARE_CITY_LEVEL_UP";

        public FacebookCommand()
        {
        }
    }
}
