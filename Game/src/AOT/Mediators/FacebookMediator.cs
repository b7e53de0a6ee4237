using UnityEngine;
using PureMVC.Interfaces;
using AOT.Account;
using AOT.Gui;
using flash.net;
using RalroTix.Error;
using Object = UnityEngine.Object;

namespace AOT.Mediators
{
    /// <summary>
    /// Shares quests, level-ups and the avatar on the player's Facebook feed, asks Facebook for the
    /// player's friends, opens the fan page, and starts Facebook once the kill switches are known.
    /// </summary>
    public class FacebookMediator : BaseMediator
    {
        public FacebookMediator()
            : base(new[]
                       {
                           // From AOT
                           "REQUEST_FACEBOOK_FRIENDS",
                           "SHARE_CITY_LEVEL_UP",
                           "SHARE_QUEST",
                           "SHARE_AVATAR",
                           "FACEBOOK_SHARING_DONE",
                           "OPEN_ANNO_FANPAGE",
                       })
        {
            name = NAME;
            // Subscribed in the constructor and never removed, so a second instance adds a second
            // handler.
            KillSwitches.initialized += initFacebook;
        }

        //================================================================================
        // consts
        //--------------------------------------------------------------------------------

        public const string NAME = "FacebookMediator";
        private const string TITLE = "Title";
        private const string AVATAR_PIC_NAME = "Avatar.png";
        /// <summary>
        /// Comma-separated permission list in the form the login request takes.
        /// </summary>
        private const string LOGIN_PERMISSIONS = "publish_actions,user_friends";
        private const float FRIEND_PICTURE_SIZE = 128;
        private const int FRIEND_DOWNLOAD_COUNT = 50;
        private const string DEFAULT_PICTURE = "http://static.gamespot.com/uploads/square_tiny/mig/0/6/6/3/2120663-169_annoonline_ot_pc_081712_4000.jpg";
        private const string PIC_END_OF_QUEST = "http://cdn.gamestudio.example/fb_share/end_of_quest_1200x630.jpg";
        private const string PIC_PLAYER_LEVEL_UP = "http://cdn.gamestudio.example/fb_share/player_level_up_1200x630.jpg";
        private const string PIC_CITY_LEVEL_UP = "http://cdn.gamestudio.example/fb_share/city_level_up_1200x630.jpg";
        private const string PIC_SECTOR_DISCOVERED = "http://cdn.gamestudio.example/fb_share/sector_discovered_1200x630.jpg";
        private const string PIC_ISLAND_DISCOVERED = "http://cdn.gamestudio.example/fb_share/island_discovered_1200x630.jpg";
        private const string PIC_REGISTERED = "http://cdn.gamestudio.example/fb_share/registered_1200x630.jpg";
        private const string WEB_ANNO_FANPAGE = "https://www.facebook.com/ExampleGameFanpage";
        private const string APP_ANNO_FANPAGE = "fb://page/FACEBOOK_PAGE_ID/";


        /// <summary>
        /// Starts the platform's Facebook implementation, unless social sharing is switched off.
        /// </summary>
        private void initFacebook()
        {
            if (!KillSwitches.isEnabled(KillSwitch.SOCIAL_SHARING))
            {
                new GameObject(NAME).AddComponent<Facebook.AndroidFacebookLoader>();
            }
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case "SHARE_QUEST":
                    share("/me/feed", PIC_END_OF_QUEST);
                    break;
                case "SHARE_CITY_LEVEL_UP":
                    share("/me/feed", PIC_CITY_LEVEL_UP);
                    break;
                case "SHARE_AVATAR":
                    share("/me/photos", AVATAR_PIC_NAME);
                    break;
                case "REQUEST_FACEBOOK_FRIENDS":
                    requestFriends(n.body as System.Action<System.Collections.Generic.List<FacebookFriend>, object>);
                    break;
                case "OPEN_ANNO_FANPAGE":
                    openFanpage();
                    break;
            }
        }

        /// <summary>
        /// Asks Facebook for FRIEND_DOWNLOAD_COUNT of the player's friends with pictures of
        /// FRIEND_PICTURE_SIZE; the body, a callback, gets the friends, or null and the error.
        /// </summary>
        private void requestFriends(System.Action<System.Collections.Generic.List<FacebookFriend>, object> onDone)
        {
            FacebookFriend.queryFriends(FacebookFriend.buildRequestUrl(FRIEND_DOWNLOAD_COUNT, (int)FRIEND_PICTURE_SIZE, (int)FRIEND_PICTURE_SIZE), onDone);
        }

        /// <summary>
        /// The fan page in the Facebook app on a phone or tablet, else on the web.
        /// </summary>
        private void openFanpage()
        {
            bool onMobileDevice = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
            Application.OpenURL(onMobileDevice ? APP_ANNO_FANPAGE : WEB_ANNO_FANPAGE);
        }

        /// <summary>
        /// Posts the picture to the player's feed or photos; only a post Facebook accepted counts as
        /// shared.
        /// </summary>
        private void share(string query, string picture)
        {
            if (KillSwitches.isEnabled(KillSwitch.SOCIAL_SHARING))
            {
                return;
            }
            FB.API(query, HttpMethod.POST, result =>
            {
                if (string.IsNullOrEmpty(result.Error))
                {
                    sendNotification("FACEBOOK_SHARING_DONE");
                }
                else
                {
                    Debug.LogWarning("FacebookMediator.share(" + picture + "): " + result.Error);
                }
            }, new System.Collections.Generic.Dictionary<string, string> { { "picture", picture } });
        }
    }
} // namespace
