/*
 * Groups the fixed value sets used by tracking events as enums nested in TrackingTypes, together
 * with a flat set of public fields for tracking values. Events refer to these enums by qualified
 * name, such as TrackingTypes.ConnectionType. StartSessionTrackEvent sends an enum as its member
 * name through ToString, so a member's spelling is the text that leaves the game. Each enum uses
 * default numbering from zero, so an unassigned field of that type holds the first member.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Has no methods; it acts as a scope for the nested enums and as a plain container whose
    /// fields hold zero, null or a zeroed struct until code assigns them.
    /// </summary>
    public class TrackingTypes
    {

        /// <summary>
        /// Several enums here share member names such as SHOWN and CLICKED, but each nested enum is
        /// a separate type, so their values cannot be mixed without a cast.
        /// </summary>
        public enum AdAction
        {
            SHOWN,
            CLICKED,
            CLOSED
        }



        public enum AdFormat
        {
            INTERSTITIAL,
            MOREGAMES,
            SLIDINGBANNER,
            TAPJOYXX,
            FLURRYYY
        }



        public enum AdPartner
        {
            FLURRY,
            TAPJOY,
            INTERNAL,
            NA,
            ETCETERA
        }



        public enum ConnectionReward
        {
            COINS,
            ETCETERA
        }



        /// <summary>
        /// MOBILE_3G is first, so it is the zero value. StartSessionTrackEvent.collect also falls
        /// back to it and assigns only MOBILE_3G, MOBILE or WIFI.
        /// </summary>
        public enum ConnectionType
        {
            MOBILE_3G,
            MOBILE_4G,
            MOBILE_EDGE,
            MOBILE,
            WIFI
        }



        public enum DownloadOutcome
        {
            SUCCESS,
            FAILED,
            ABORTED,
            INTERRUPTED
        }



        public enum FbConnection
        {
            ACTIVE,
            INACTIVE
        }



        public enum GameCompleted
        {
            YES,
            NO
        }



        public enum GameSnsConnection
        {
            ACTIVE,
            INACTIVE
        }



        public enum Gender
        {
            M,
            F
        }



        /// <summary>
        /// MusicActive, PushActive and SoundActive list the same four names in the same order, so
        /// their numeric values line up, but they remain distinct types.
        /// </summary>
        public enum MusicActive
        {
            ACTIVE,
            DISACTIVATED,
            REACTIVATED,
            DISCARDED
        }



        public enum NecPopupOutcome
        {
            PURCHASE,
            REWARD,
            CLOSE
        }



        public enum OfferTypeDescription
        {
            DISCOUNT,
            GROUPPROMOTION
        }



        public enum PopupReviewAction
        {
            SHOWN,
            CLICKED,
            DISCARDED,
            POSTPONED
        }



        public enum PstoreScroll
        {
            YES,
            NO
        }



        public enum PushActive
        {
            ACTIVE,
            DISACTIVATED,
            REACTIVATED,
            DISCARDED
        }



        /// <summary>
        /// YES is the zero value, so a new StartSessionTrackEvent reads YES in pushImpact until
        /// collect sets it to NO.
        /// </summary>
        public enum PushImpact
        {
            YES,
            NO
        }



        public enum PushOrigin
        {
            CLIENT,
            SERVER
        }



        public enum PushOutcome
        {
            SHOWN,
            CLICKED,
            DISMISSED
        }



        public enum PushType
        {
            RECALL,
            ACHIEVEMENT,
            EVENT,
            UPDATE,
            FRIEND
        }



        public enum RewardAction
        {
            CLICKED,
            COMPLETED,
            CANCELED,
            FAILED
        }



        public enum RewardType
        {
            OFFERWALL,
            VIDEO
        }



        public enum SStoreScrolls
        {
            YES,
            NO
        }



        public enum SelectedShop
        {
            PRIMARY,
            SECONDARY
        }



        public enum SharingPlatform
        {
            FACEBOOK,
            EMAIL,
            SMS,
            TWITTER,
            UPLAY
        }



        public enum SharingType
        {
            LIKE,
            CHALLENGEINVITE,
            DLINVITE,
            SCORESHARE,
            GIFT,
            REQUEST,
            POSTONWALL
        }



        public enum SoundActive
        {
            ACTIVE,
            DISACTIVATED,
            REACTIVATED,
            DISCARDED
        }



        public enum StoreOutcome
        {
            ABANDON,
            PURCHASED,
            FAIL,
            DISABLED
        }



        public enum StorePrePath
        {
            NECBUTTON,
            MENU,
            UPGRADEBUTTON,
            TAVERN
        }



        /// <summary>
        /// Declaration order sets the numbers: ABANDON is 0, the four completion members are 1 to 4
        /// and FAIL is 5. Inserting a member shifts the numbers of every member after it.
        /// </summary>
        public enum TryOutcome
        {
            ABANDON,
            COMPLETION1,
            COMPLETION2,
            COMPLETION3,
            COMPLETIONPERFECT,
            FAIL
        }



        public enum TutoNext
        {
            RESTART,
            LEVEL,
            MENU
        }



        public enum UPlayConnection
        {
            ACTIVE,
            INACTIVE
        }



        public enum UserAction
        {
            SHOWN,
            FAILED,
            SUCCESS,
            CLOSE
        }



        public enum UserAuthentification
        {
            UPLAY,
            GAMECENTER,
            FB,
            TWITTER
        }



        /// <summary>
        /// Every field is public and has no initializer. Numbers start at 0, strings and the array
        /// and list start at null, and resolution starts as a zeroed Resolution.
        /// </summary>
        public double globalPlaytime;
        public double itemStack;
        public double moneySpent;
        public double offerType;
        public double packCollection;
        public double packId;
        /// <summary>
        /// pStoreVisits and pstoreVisits, declared further down, differ only by case; C# treats
        /// them as two separate fields.
        /// </summary>
        public double pStoreVisits;
        public double playerCoins;
        public double sessionNumber;
        public double tryCoinsEarned;
        public double tryCount;
        public double tryTime;
        public double xp;
        public double currency;
        public double downloadEndTime;
        public double downloadSize;
        public double downloadStartTime;
        public double downloadTries;
        public double friendCount;
        public double gameError;
        public double itemId;
        public double itemQuantity;
        public double leaderBoardId;
        public double necNb;
        public double objectiveId;
        public double pstoreVisitTime;
        public double pstoreVisits;
        public double pushId;
        public double sharingCount;
        public double sharingRegularity;
        public double storeVisits;
        public double successfulInvitationCount;
        public double tutoTime;
        /// <summary>
        /// Unlike the two-slot array in StartSessionTrackEvent, this array has no initializer, so
        /// indexing it before assignment throws a NullReferenceException.
        /// </summary>
        public double[] playerGains;
        public List<double> tryPowerupUse;
        /// <summary>
        /// Stored as short, so the range is -32768 to 32767.
        /// </summary>
        public short age;
        public short stepReached;
        public string gameLanguage;
        public string authentificationError;
        public string lastMap;
        public string maxMap;
        public string moneyCurrency;
        public string moneyIap;
        public string pagePrevious;
        public string playerFirstConnection;
        public string playerLastConnection;
        public string storeId;
        public string userCountry;
        public string userId;
        public string userLocalTime;
        public string userTimeZone;
        public Resolution resolution;
    }
}
